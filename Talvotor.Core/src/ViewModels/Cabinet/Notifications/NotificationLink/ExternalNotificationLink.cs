/*
 * Opens a notification's Url in the system browser through MAUI's Browser API.
 */
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;

namespace Talvotor.Core.ViewModels.Cabinet.Notifications.NotificationLink
{
    public class ExternalNotificationLink : INotificationLink
    {
        public string Url { get; set; }

        public async Task OpenAsync() => await Browser.OpenAsync(Url);
    } 
}
