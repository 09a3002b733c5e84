using System.Reflection;
using Talvotor.Core.Attributes;

namespace Talvotor.Core.Services.ViewModelLookup;

/// <summary>
/// Finds the view model that a deeplink key opens, from the [Deeplink(key)] of the registered types.
/// </summary>
public class ViewModelLookupService : IViewModelLookupService
{
    private readonly Dictionary<string, Type> _deeplinks = new();

    public void RegisterDeeplink(Type viewModelType)
    {
        _deeplinks[viewModelType.GetCustomAttribute<DeeplinkAttribute>()!.Key] = viewModelType;
    }

    public bool IsRegisteredDeeplink(string key) => key != null && _deeplinks.ContainsKey(key);

    public Type ResolveDeeplink(string key) => _deeplinks[key];
}
