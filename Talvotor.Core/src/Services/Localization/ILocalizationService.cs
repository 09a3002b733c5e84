/*
 * Declares setting the UI culture and reading a localized resource string.
 */
using System.Globalization;

namespace Talvotor.Core.Services.Localization;

public interface ILocalizationService
{
    void SetCurrentUICulture(CultureInfo currentUiCulture);
    string GetLocalizableString(string resourceName, string propertyName);
}
