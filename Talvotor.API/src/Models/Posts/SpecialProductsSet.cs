/*
 * Named product set attached to a post, with each property written under an explicit lower-case
 * JSON key.
 */
using Newtonsoft.Json;

namespace Talvotor.API.Models.Posts
{
    public class SpecialProductsSet
    {
        [JsonProperty("set_id")]
        public string SetId { get; set; }
        [JsonProperty("blog_post_id")]
        public string BlogPostId { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("identifier")]
        public string Identifier { get; set; }
    }
}
