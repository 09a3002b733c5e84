/*
 * Returns the enum's underlying numeric value as an int, e.g. a member declared as 2 gives 2.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Talvotor.Core.ValueConverters.Enum
{
    public class EnumToIntValueConverter : MvxValueConverter<System.Enum, int>
    {
        protected override int Convert(System.Enum value, Type targetType, object parameter, CultureInfo culture)
            => System.Convert.ToInt32(value);
    }
}
