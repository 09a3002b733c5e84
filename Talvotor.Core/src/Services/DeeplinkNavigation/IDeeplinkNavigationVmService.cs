/*
 * Declares the single call that navigates by a deeplink string.
 */
namespace Talvotor.Core.Services.DeeplinkNavigation;

public interface IDeeplinkNavigationVmService
{
    Task NavigateTo(string deeplink);
}
