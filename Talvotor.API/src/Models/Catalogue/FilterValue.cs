/*
 * Adds a value and its value name to an applied filter value's Id.
 */
namespace Talvotor.API.Models.Catalogue
{
    public class FilterValue : AppliedFilterValue
    {
        public string Value { get; set; }
        public string ValueName { get; set; }
    }
}
