/*
 * Control kinds for showing a product property. The first eight members share names and numbers
 * with FilterWidgetType.
 */
namespace Talvotor.API.Models.Catalogue
{
    public enum ProductWidgetType
    {
        Unknown,
        HorizontalCollection,
        VerticalCollection,
        MinMax,
        Picker,
        OneSelection,
        MultiSelection,
        Switch,
        MultilineText,
        Transition,
        Balance,
        ExpectedDate
    }
}
