/*
 * Kinds of value a product property holds, from plain types to HTML, product lists and shop
 * availability.
 */
namespace Talvotor.API.Models.Catalogue
{
    public enum ProductDataType
    {
        Unknown,
        Color,
        Date,
        Number,
        Text,
        Html,
        Boolean,
        Products,
        ShopsAvailability_Indicator,
        ShopsAvailability_Count,
        Custom,
    }
}
