/*
 * Post as exchanged in JSON, with snake_case keys such as post_id, list_thumbnail_src and
 * special_products_set mapped onto Pascal-case properties.
 */
using Newtonsoft.Json;
using System;

namespace Talvotor.API.Models.Posts
{
    public class Post
    {
        [JsonProperty("post_id")]
        public string PostId { get; set; }
        public string Title { get; set; }
        [JsonProperty("list_thumbnail_src")]
        public string ListThumbnailSrc { get; set; }
        public PostStatus Status { get; set; }
        [JsonProperty("top_label")]
        public string TopLabel { get; set; }
        /// <summary>
        /// Nullable, so a JSON null here deserializes to null instead of throwing as it would for a
        /// plain DateTime.
        /// </summary>
        [JsonProperty("special_before")]
        public DateTime? SpecialBefore { get; set; }
        [JsonProperty("days_before_end")]
        public string DaysBeforeEnd { get; set; }
        /// <summary>
        /// An array, so one post can name several store ids.
        /// </summary>
        [JsonProperty("store_id")]
        public string[] StoreId { get; set; }
        [JsonProperty("short_content")]
        public string ShortContent { get; set; }
        [JsonProperty("full_content")]
        public string FullContent { get; set; }
        [JsonProperty("special_products_set")]
        public SpecialProductsSet SpecialProductsSet { get; set; }
    }
}
