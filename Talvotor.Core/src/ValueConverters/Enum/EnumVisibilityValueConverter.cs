/*
 * Maps an enum value to visibility through EnumToBoolValueConverter: Visible when the parameter
 * names the value's member, Collapsed otherwise. The inverted subclass flips the base result, so a
 * match collapses the view. Both pass a null targetType, which the bool converter never reads.
 */
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using System;
using System.Globalization;

namespace Talvotor.Core.ValueConverters.Enum
{
    public class EnumVisibilityValueConverter : MvxVisibilityValueConverter
    {
        private static readonly EnumToBoolValueConverter boolConverter = new EnumToBoolValueConverter();

        protected override MvxVisibility Convert(object value, object parameter, CultureInfo culture)
        {
            return boolConverter.Convert(value, null, parameter, culture) is bool visible && visible
                ? MvxVisibility.Visible
                : MvxVisibility.Collapsed;
        }
    }

    public class EnumInvertedVisibilityValueConverter : EnumVisibilityValueConverter
    {
        protected override MvxVisibility Convert(object value, object parameter, CultureInfo culture)
        {
            return base.Convert(value, parameter, culture) == MvxVisibility.Visible
                ? MvxVisibility.Collapsed
                : MvxVisibility.Visible;
        }
    }
}
