/*
 * Extends AppliedProductParameter with a widget type and a list of parameter values.
 */
using System.Collections.Generic;

namespace Talvotor.API.Models.Catalogue
{
    public class ProductParameter : AppliedProductParameter
    {
        public ProductWidgetType WidgetType { get; set; }
        public List<ProductParameterValue> Values { get; set; }
    }
}
