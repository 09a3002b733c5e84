/*
 * True only when the string is longer than the int parameter, e.g. "abcd" with 3 gives true and
 * "abc" gives false; a null string gives false.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Talvotor.Core.ValueConverters
{
    public class EnableByLengthValueConvertor : MvxValueConverter<string?, bool>
    {
        protected override bool Convert(string? value, Type targetType, object parameter, CultureInfo culture)
        {
            var length = value?.Length;
            var numValue = (int)parameter;
            if (length > numValue)
            {
                return true;
            }

            return false;
        }
    }
}
