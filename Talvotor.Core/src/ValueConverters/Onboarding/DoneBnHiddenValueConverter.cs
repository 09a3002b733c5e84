/*
 * Returns false when the parameter is false or the page number is 5, and true otherwise; a missing
 * or non-bool parameter counts as true, so page 3 gives true.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Talvotor.Core.ValueConverters.Onboarding
{
    public class DoneBnHiddenValueConverter : MvxValueConverter<int, bool>
    {
        protected override bool Convert(int numberPage, Type targetType, object parameter, CultureInfo culture)
        {
            var hideDoneBn = parameter as bool? ?? true;
            if (hideDoneBn == false)
                return false;
            if (numberPage == 5)
                return false;
            return true;
        }
    }
}
