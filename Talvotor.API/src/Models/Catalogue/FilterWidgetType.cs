/*
 * Control kinds for showing a catalogue filter. MultipleSelect is an alias that shares
 * MultiSelection's numeric value.
 */
namespace Talvotor.API.Models.Catalogue
{
    public enum FilterWidgetType
    {
        Unknown,
        HorizontalCollection,
        VerticalCollection,
        MinMax,
        Picker,
        OneSelection,
        MultiSelection,
        Switch,
        Checkbox,
        MultipleSelect = MultiSelection
    }
}
