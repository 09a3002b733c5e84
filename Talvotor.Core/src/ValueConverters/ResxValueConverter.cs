/*
 * Looks up the bound key through the ILocalizationService registered in App, in the section the
 * parameter names, or "Common" when there is none. A missing service or a failed lookup gives an
 * empty string, and a non-string parameter turns into a null section name.
 */
using System;
using System.Globalization;
using Talvotor.Core.Services.Localization;
using MvvmCross;
using MvvmCross.Converters;

namespace Talvotor.Core.ValueConverters
{
    public class ResxValueConverter : MvxValueConverter<string?, string?>
    {
        protected override string? Convert(string? value, Type targetType, object? parameter, CultureInfo culture)
        {
            var localizationService = Mvx.IoCProvider?.Resolve<ILocalizationService>();
            var result = parameter is null
                ? localizationService?.GetLocalizableString("Common", value!)
                : localizationService?.GetLocalizableString(parameter as string, value!);
            return result ?? string.Empty;
        }
    }
}
