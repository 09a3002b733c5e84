/*
 * Formats the value according to the parameter: a string is used as a composite format such as
 * "{0:N2}", a StringFormatParameter delegate is called with the value, and anything else uses the
 * value's ToString. A null result becomes an empty string.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Talvotor.Core.ValueConverters
{
    public class StringFormatValueConverter : MvxValueConverter
    {
        public override object Convert(object? value, Type targetType, object? parameter, CultureInfo? culture)
        {
            var result = parameter switch
            {
                string format => string.Format(format, value),
                StringFormatParameter func => func(value!),
                _ => value?.ToString()
            };

            return result ?? string.Empty;
        }
    }
}
