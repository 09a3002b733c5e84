/*
 * Formats a DateTime with the parameter as its format string in the invariant culture, ignoring
 * the binding culture, or a TimeSpan with the same format. Null or any other type gives an empty
 * string, and a non-string parameter uses each type's default format.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Talvotor.Core.ValueConverters
{
    public class DateTimeFormatConverter : MvxValueConverter
    {
        public override string Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value is null)
            {
                return string.Empty;
            }

            var format = parameter as string;

            return value switch
            {
                DateTime dateTime => dateTime.ToString(format, CultureInfo.InvariantCulture),
                TimeSpan timeSpan => timeSpan.ToString(format),
                _ => string.Empty
            };
        }
    }
}
