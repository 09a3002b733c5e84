/*
 * One page of posts plus the paging criteria and total_count, both read from snake_case keys.
 */
using Talvotor.API.Models.Posts;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talvotor.API.Models.Response
{
    public class PostsResponse
    {
        public List<Post> Items { get; set; }
        [JsonProperty("search_criteria")]
        public SearchCriteria SearchCriteria { get; set; }
        [JsonProperty("total_count")]
        public int TotalCount { get; set; }
    }
}
