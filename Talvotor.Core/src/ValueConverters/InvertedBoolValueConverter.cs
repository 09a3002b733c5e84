/*
 * Returns the negation of the bound bool.
 */
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Talvotor.Core.ValueConverters
{
    public class InvertedBoolValueConverter : MvxValueConverter<bool, bool>
    {
        protected override bool Convert(bool value, Type targetType, object parameter, CultureInfo culture)
            => !value;
    }
}
