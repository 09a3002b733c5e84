/*
 * Extends AppliedFilter with a name, a widget type and a list of filter values.
 */
using System.Collections.Generic;

namespace Talvotor.API.Models.Catalogue
{
    public class Filter : AppliedFilter
    {
        public string Name { get; set; }
        public FilterWidgetType WidgetType { get; set; }
        public List<FilterValue> Values { get; set; }
    }
}
