/*
 * Binding converter that makes the value a decimal with System.Convert and formats it through
 * AmountFormatter; null becomes 0, and non-numeric text throws.
 */
using System;
using System.Globalization;
using Talvotor.Core.Helpers;
using MvvmCross.Converters;

namespace Talvotor.Core.ValueConverters
{
    public class AmountFormatConverter : MvxValueConverter
    {
        public override object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            => AmountFormatter.FormatAmount(System.Convert.ToDecimal(value));
    }
}
