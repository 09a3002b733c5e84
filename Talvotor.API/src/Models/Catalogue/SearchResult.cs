using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talvotor.API.Models.Catalogue
{
    public class SearchResult
    {
        /// <summary>
        /// Starts with three empty strings; a list read from JSON replaces them.
        /// </summary>
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<string> Categories { get; set; } = new List<string>() { "", "", "" };
        public bool IsCategory { get; set; }
        public CategoryContainerType ContainerType { get; set; }
        public string Hint { get; set; }
        public string Result { get; set; }
    }
}
