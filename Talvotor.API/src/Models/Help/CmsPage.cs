/*
 * CMS page body text plus FAQ question and answer pairs; only the list needs an explicit JSON key,
 * faq_array.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talvotor.API.Models.Help
{
    public class CmsPage
    {
        public string Content { get; set; }
        [JsonProperty("faq_array")]
        public List<FaqItem> FaqArray { get; set; }
    }

    public class FaqItem
    {
        public string Question { get; set; }
        public string Answer { get; set; }
    }
}
