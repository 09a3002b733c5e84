using System.Collections.Generic;

namespace Talvotor.API.Models.Catalogue
{
    /// <summary>
    /// A filter as applied to a products request: the chosen value ids, or a min/max range.
    /// </summary>
    public class AppliedFilter
    {
        public string Id { get; set; }
        public FilterDataType DataType { get; set; }
        public string MinValue { get; set; }
        public string MaxValue { get; set; }
        public List<AppliedFilterValue> Values { get; set; }
    }
}
