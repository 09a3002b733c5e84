/*
 * Kinds of value a catalogue filter carries, with Unknown as the zero default.
 */
namespace Talvotor.API.Models.Catalogue
{
    public enum FilterDataType
    {
        Unknown,
        Color,
        Date,
        Number,
        Text,
        Boolean,
        MinMax
    }
}
