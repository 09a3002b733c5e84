/*
 * Paging settings read from the page_size and current_page JSON keys.
 */
using Newtonsoft.Json;

namespace Talvotor.API.Models.Response
{
    public class SearchCriteria
    {
        [JsonProperty("page_size")]
        public int PageSize { get; set; }
        [JsonProperty("current_page")]
        public int CurrentPage { get; set; }
    }
}
