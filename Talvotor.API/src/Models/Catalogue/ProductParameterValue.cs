/*
 * Adds a value, a value name and a Selected flag to an applied parameter value's Id.
 */
namespace Talvotor.API.Models.Catalogue
{
    public class ProductParameterValue : AppliedProductParameterValue
    {
        public string Value { get; set; }
        public string ValueName { get; set; }
        public bool Selected { get; set; }
    }
}
