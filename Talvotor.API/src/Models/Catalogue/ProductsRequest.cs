using System.Collections.Generic;

namespace Talvotor.API.Models.Catalogue
{
    /// <summary>
    /// Request body for one page of products in a category, optionally searched and filtered.
    /// </summary>
    public class ProductsRequest
    {
        public string CategoryId { get; set; }
        public int Offset { get; set; }
        public int Count { get; set; }
        public string SearchText { get; set; }
        public List<AppliedFilter> Filters { get; set; }
    }
}
