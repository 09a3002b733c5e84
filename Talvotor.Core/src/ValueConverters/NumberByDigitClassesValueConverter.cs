/*
 * Parses text as an int and formats it with group separators and no decimals in the current
 * culture, e.g. "1234567" becomes "1,234,567" under en-US; unparsable, null or out-of-range text
 * gives "0".
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Talvotor.Core.ValueConverters
{
    public class NumberByDigitClassesValueConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                int numb = int.Parse(value);
                return string.Format("{0:N0}", numb);
            }
            catch
            {
                return "0";
            }
        }
    }
}
