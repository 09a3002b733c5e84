/*
 * Parses the parameter's text as a member of the value's own enum type and returns whether it
 * equals the value; unknown names give false, and a null value throws.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Talvotor.Core.ValueConverters.Enum
{
    public class EnumToBoolValueConverter : MvxValueConverter
    {
        public override object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            => System.Enum.TryParse(value!.GetType(), parameter?.ToString(), out var parameterValue)
               && value.Equals(parameterValue);
    }
}
