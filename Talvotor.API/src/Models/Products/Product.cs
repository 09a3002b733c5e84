/*
 * Catalogue product with prices and a list of custom attributes; Kim and Brand are looked up in
 * that list by attribute code, and AxId returns Sku while being left out of JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Talvotor.API.Models.Products
{
    public class Product
    {
        public const string KimParam = "kim";
        public const string BrandParam = "brand";

        public int Id { get; set; }
        public string Name { get; set; }
        public string Sku { get; set; }
        public decimal Price { get; set; }
        public decimal? OldPrice { get; set; }
        /// <summary>
        /// A null list, no kim attribute or a null Value each give an empty string; otherwise the
        /// first match's Value is turned into text with ToString, so
        /// {"attribute_code":"kim","value":42} gives "42".
        /// </summary>
        public string Kim => CustomAttributes?.Exists(at => at.AttributeCode == KimParam) == true ? CustomAttributes.FirstOrDefault(at => at.AttributeCode == KimParam)?.Value?.ToString() ?? string.Empty : string.Empty;
        public string Brand => CustomAttributes?.Exists(at => at.AttributeCode == BrandParam) == true ? CustomAttributes.FirstOrDefault(at => at.AttributeCode == BrandParam)?.Value?.ToString() ?? string.Empty : string.Empty;

        [JsonProperty("custom_attributes")] public List<ProductAttribute> CustomAttributes { get; set; }
        [JsonIgnore] public string AxId => Sku;
    }

    public class ProductAttribute
    {
        [JsonProperty("attribute_code")]
        public string AttributeCode { get; set; }
        public object Value { get; set; }
    }
}
