/*
 * Returns whether the value equals the parameter using object.Equals, so two nulls are equal and
 * boxed values compare by value.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Talvotor.Core.ValueConverters
{
    public class EqualsToValueConverter : MvxValueConverter
    {
        public override object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            => Equals(value, parameter);
    }
}
