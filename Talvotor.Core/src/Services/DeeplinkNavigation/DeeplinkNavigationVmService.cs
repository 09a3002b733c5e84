/*
 * Opens the view model that a deeplink string points to, once the app reports itself ready. The
 * link is parsed into a tuple whose first item is the lookup key and whose third item is carried
 * into the DeeplinkBundle. The key must be registered with the view-model lookup service, and the
 * navigation service must allow the target type. Both services are resolved lazily from the IoC
 * container and cached in fields.
 */
using System;
using System.Threading.Tasks;
using Talvotor.Core.Extensions;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Services.ViewModelLookup;
using MvvmCross;
using MvvmCross.Navigation;

namespace Talvotor.Core.Services.DeeplinkNavigation;

public class DeeplinkNavigationVmService : IDeeplinkNavigationVmService
{
    private IViewModelLookupService _lookupService;
    protected IViewModelLookupService LookupService => _lookupService ?? (_lookupService = Mvx.IoCProvider.Resolve<IViewModelLookupService>());

    private IMvxNavigationService navigationService;
    public IMvxNavigationService NavigationService => navigationService ?? (navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>());

    public async Task NavigateTo(string deeplink)
    {
        // Every exception is swallowed. A null parse result, an unregistered key or a refused
        // CanNavigate also ends without navigating, so callers cannot tell whether navigation
        // happened.
        try
        {
            var deeplinkTuple = deeplink.ParseDeeplink();
            if (deeplinkTuple != null)
            {
                if (LookupService.IsRegisteredDeeplink(deeplinkTuple.Item1))
                {
                    Type viewModelType = LookupService.ResolveDeeplink(deeplinkTuple.Item1);
                    var canNavigate = NavigationService.CanNavigate(viewModelType).Result;
                    if (!canNavigate)
                    {
                        return;
                    }

                    // Polls AppSettings.AppReady every 100 ms for up to 5000 ms, which is at most
                    // 50 checks; if the app is still not ready by then, the loop ends and no
                    // navigation happens.
                    var timeout = 5000;
                    do
                    {
                        if (AppSettings.AppReady)
                        {
                            var bundle = new DeeplinkBundle(deeplinkTuple.Item1, deeplinkTuple.Item3);
                            await NavigationService.Navigate(viewModelType, bundle);
                            break;
                        }
                        else
                        {
                            await Task.Delay(100);
                            timeout = timeout - 100;
                        }
                    } while (timeout > 0);
                }
            }
        }
        catch(Exception ex)
        {

        }
    }
}
