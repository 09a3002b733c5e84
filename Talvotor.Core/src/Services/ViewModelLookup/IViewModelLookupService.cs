/*
 * Maps deeplink keys to view model types; check before resolving.
 */
namespace Talvotor.Core.Services.ViewModelLookup;

public interface IViewModelLookupService
{
    bool IsRegisteredDeeplink(string key);
    Type ResolveDeeplink(string key);
}
