/*
 * Returns true only when the count is 0 and the parameter is not false; a missing or non-bool
 * parameter counts as true, so 0 gives true and 3 gives false.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Talvotor.Core.ValueConverters
{
    public class CollectionHasItemsValueConverter : MvxValueConverter<int, bool>
    {
        protected override bool Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            var isHide = parameter as bool? ?? true;
            return isHide && value == 0;
        }
    }
}
