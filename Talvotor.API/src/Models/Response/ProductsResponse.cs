/*
 * Paged product list: Items plus search_criteria and total_count, laid out the same way as
 * PostsResponse.
 */
using Talvotor.API.Models.Products;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talvotor.API.Models.Response
{
    public class ProductsResponse
    {
        public List<Product> Items { get; set; }
        [JsonProperty("search_criteria")]
        public SearchCriteria SearchCriteria { get; set; }
        [JsonProperty("total_count")]
        public int TotalCount { get; set; }
    }
}
