using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talvotor.API.Models.Catalogue
{
    /// <summary>
    /// A catalogue product. Price and OldPrice are settable, because customer prices replace the
    /// catalogue price after loading. BasketItem builds on it.
    /// </summary>
    public class Product
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public decimal? OldPrice { get; set; }
        public List<Image> ImageUrls { get; set; }
        public bool IsPreOrder { get; set; }
        public string FullKim { get; set; }
        /// <summary>
        /// The id that customer prices are asked and answered by; here it is the product Id.
        /// </summary>
        [JsonIgnore] public string AxId => Id;
    }
}
