namespace Talvotor.Core.ViewModels.Cabinet.Notifications.NotificationLink;

/// <summary>
/// Link carried by a notification; opening it depends on the kind of link.
/// </summary>
public interface INotificationLink
{
    Task OpenAsync();
}
