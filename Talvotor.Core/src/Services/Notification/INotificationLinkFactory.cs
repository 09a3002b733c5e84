/*
 * Declares turning a push notification model into a link that can be opened.
 */
using Talvotor.API.Models.Notification;
using Talvotor.Core.ViewModels.Cabinet.Notifications.NotificationLink;

namespace Talvotor.Core.Services.Notification;

public interface INotificationLinkFactory
{
    INotificationLink CreateNotificationLink(PushNotificationModel model);
}
