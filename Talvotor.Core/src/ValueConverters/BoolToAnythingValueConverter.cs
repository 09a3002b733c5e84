/*
 * Returns element 0 of the array passed as the converter parameter for true and element 1 for
 * false; a parameter that is not an array, or is too short, throws.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Talvotor.Core.ValueConverters
{
    public class BoolToAnythingValueConverter : MvxValueConverter<bool, object>
    {
        protected override object Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            var parameters = parameter as Array;
            return value
                ? parameters!.GetValue(0)!
                : parameters!.GetValue(1)!;
        }
    }
}
