/*
 * Turns a push notification's link into an in-app or external link object, choosing the kind from
 * the model's Type string. A missing Link or an unrecognised Type yields null.
 */
using Microsoft.Extensions.Logging;
using MvvmCross;
using Talvotor.API.Models.Notification;
using Talvotor.Core.ViewModels.Cabinet.Notifications.NotificationLink;

namespace Talvotor.Core.Services.Notification;

public class NotificationLinkFactory : INotificationLinkFactory
{
    private readonly ILogger<NotificationLinkFactory> _logger;
    private const string InternalLink = "internal-link";
    private const string ExternalLink = "external-link";
    
    public NotificationLinkFactory(ILogger<NotificationLinkFactory> logger)
    {
        _logger = logger;
    }

    public INotificationLink CreateNotificationLink(PushNotificationModel model)
    {
        // Checked before the type, so a notification without a link returns null even when its
        // Type is valid.
        if (model.Link == null)
        {
            return null;
        }
        
        // Matching is exact and case-sensitive, so "Internal-Link" falls to the default branch and
        // is logged as unknown.
        switch (model.Type)
        {
            case InternalLink:
                return CreateInternal(model.Link);
            case ExternalLink:
                return CreateExternal(model.Link);
            default:
                _logger.LogError(model.Type + " unknown link type!");
                return null;
        }
    }
    
    private static InternalNotificationLink CreateInternal(string url)
    {
        // Built through the MvvmCross IoC container, which resolves its constructor dependencies.
        InternalNotificationLink link = Mvx.IoCProvider.IoCConstruct<InternalNotificationLink>();
        link.Url = url;
        return link;
    }

    private static ExternalNotificationLink CreateExternal(string url)
    {
        ExternalNotificationLink link = new ExternalNotificationLink()
        {
            Url = url
        };
        return link;
    }
}
