/*
 * Handles in-app notification links. OpenAsync gives the Url to the injected deeplink navigation
 * service instead of a browser, so NavigateTo decides where the Url leads.
 */
using System.Threading.Tasks;
using Talvotor.Core.Services.DeeplinkNavigation;

namespace Talvotor.Core.ViewModels.Cabinet.Notifications.NotificationLink;

public class InternalNotificationLink : INotificationLink
{
    private readonly IDeeplinkNavigationVmService _deeplinkNavigationVmService;
    public string Url { get; set; }

    public InternalNotificationLink(IDeeplinkNavigationVmService deeplinkNavigationVmService) =>
        _deeplinkNavigationVmService = deeplinkNavigationVmService;

    public async Task OpenAsync() => await _deeplinkNavigationVmService.NavigateTo(Url);
}
