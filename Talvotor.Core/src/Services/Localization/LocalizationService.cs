/*
 * Applies a UI culture to a fixed set of resource types, which the constructor receives, and reads
 * named strings from those types by reflection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Talvotor.Core.Services.Localization;

public class LocalizationService : ILocalizationService
{
    public LocalizationService(params System.Type[] resources)
    {
        this.Resources = resources.ToList();
    }

    private List<System.Type> Resources { get; }

    public void SetCurrentUICulture(CultureInfo currentUiCulture)
    {
        // Types with no declared Culture property are skipped.
        this.Resources.ForEach(resource => resource.GetTypeInfo().GetDeclaredProperty("Culture")?.SetValue(resource, currentUiCulture));
    }

    public string GetLocalizableString(string resourceName, string propertyName)
    {
        string result = string.Empty;
        // Takes the first type whose name starts with resourceName, ignoring case, so "basket"
        // matches BasketResources. A missing type, a missing property or a non-string value gives
        // an empty string.
        System.Type resource = this.Resources.FirstOrDefault(x => x.Name.StartsWith(resourceName, StringComparison.OrdinalIgnoreCase));
        if (resource != null)
        {
            result = resource.GetTypeInfo().GetDeclaredProperty(propertyName)?.GetValue(resource) as string;
        }

        return result ?? string.Empty;
    }
}
