/*
 * Post category with its own id and parent id as strings, read from category_id and parent_id.
 */
using Newtonsoft.Json;

namespace Talvotor.API.Models.Posts
{
    public class PostCategory
    {
        [JsonProperty("category_id")]
        public string CategoryId { get; set; }
        public string Name { get; set; }
        [JsonProperty("parent_id")]
        public string ParentId { get; set; }
    }
}
