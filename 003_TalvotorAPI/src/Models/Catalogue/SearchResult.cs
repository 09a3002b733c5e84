using System.Collections.Generic;

namespace Talvotor.API.Models.Catalogue
{
    public class SearchResult
    {
        /// <summary>
        /// Starts with three empty strings; Newtonsoft reuses this list by default, so deserialized
        /// entries follow them.
        /// </summary>
        public List<string> Categories { get; set; } = new List<string>() { "", "", "" };
        public bool IsCategory { get; set; }
        public CategoryContainerType ContainerType { get; set; }
        public string Hint { get; set; }
        public string Result { get; set; }
    }
}
