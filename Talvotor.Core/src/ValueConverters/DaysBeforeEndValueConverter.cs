/*
 * Joins CommonResources.DateMore, the day count and the word form that
 * StringHelper.LocalizeNumerals picks for that count from the singular, dual and plural resources.
 * Null input gives null, and text that is not an integer makes int.Parse throw.
 */
using System;
using System.Globalization;
using Talvotor.Core.Helpers;
using Talvotor.Core.Localization;
using MvvmCross.Converters;

namespace Talvotor.Core.ValueConverters
{
    public class DaysBeforeEndValueConverter : MvxValueConverter<string?, string?>
    {
        protected override string? Convert(string? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value is null)
            {
                return null;
            }

            var daysBeforeEnd = int.Parse(value);

            return $"{CommonResources.DateMore} {daysBeforeEnd} {StringHelper.LocalizeNumerals(daysBeforeEnd, CommonResources.DaysSingular, CommonResources.DaysDual, CommonResources.DaysPlural)}";
        }
    }
}
