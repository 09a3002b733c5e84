/*
 * Shows one push notification in detail. Navigation hands a notification model to Prepare, which
 * copies its time, title and text into bindable properties and asks the link factory for an
 * optional link. A new time also raises change notices for the formatted Date and Time, and a new
 * link refreshes HaveLink. The open command runs the link and logs failures.
 */
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Talvotor.API.Models.Notification;
using Talvotor.Core.Navigation;
using Talvotor.Core.Services.Notification;
using System;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Cabinet.Notifications.NotificationLink;
using Microsoft.Extensions.Logging;

namespace Talvotor.Core.ViewModels.Cabinet.Notifications;

public class NotificationsDetailViewModel : BaseViewModel, IMvxViewModel<NavigationParameter>
{
    private readonly INotificationLinkFactory _notificationLinkFactory;
    private readonly ILogger<NotificationsDetailViewModel> _logger;

    private DateTime? _dateTime;
    private string _header;
    private string _text;

    private INotificationLink _like;

    public NotificationsDetailViewModel(INotificationLinkFactory notificationLinkFactory, ILogger<NotificationsDetailViewModel> logger)
    {
        _notificationLinkFactory = notificationLinkFactory;
        _logger = logger;
    }

    public DateTime? DateTime
    {
        get => _dateTime;
        set
        {
            // SetProperty returns false for an unchanged value, so Date and Time are re-announced
            // only on a real change.
            if (!SetProperty(ref _dateTime, value))
                return;

            RaisePropertyChanged(() => Date);
            RaisePropertyChanged(() => Time);
        }
    }

    public string Header
    {
        get => _header;
        set => SetProperty(ref _header, value);
    }

    public string Text
    {
        get => _text;
        set => SetProperty(ref _text, value);
    }

    private INotificationLink Link
    {
        get => _like;
        set
        {
            if (!SetProperty(ref _like, value))
                return;

            RaisePropertyChanged(() => HaveLink);
        }
    }

    public bool HaveLink => Link != null;

    /// <summary>
    /// A null DateTime yields null for both strings; formatting follows
    /// AppSettings.SettingsCulture.
    /// </summary>
    public string Date => DateTime?.ToString("dd MMMM yyyy", AppSettings.SettingsCulture);
    public string Time => DateTime?.ToString("HH:mm", AppSettings.SettingsCulture);
    
    private ICommand _openLinkCommand;
    public ICommand OpenLinkCommand => _openLinkCommand ?? (_openLinkCommand = new MvxCommand(OnOpenClick));

    /// <summary>
    /// Since this is async void, the catch keeps OpenAsync exceptions from escaping the command.
    /// </summary>
    private async void OnOpenClick()
    {
        if (Link == null)
            return;

        try
        {
            await Link.OpenAsync();
        }
        catch (Exception e)
        {
            _logger.LogError(e.Message);
        }
    }
    
    public void Prepare(NavigationParameter parameter)
    {
        // Without an "item" entry nothing is set, so all fields stay null and HaveLink is false.
        if (parameter.ContainsKey("item"))
        {
            var notification = (PushNotificationModel)parameter["item"];
            DateTime = notification.CreatedAt;
            Header = notification.Title;
            Text = notification.Text;
            // A null result leaves HaveLink false and makes the open command do nothing.
            Link = _notificationLinkFactory.CreateNotificationLink(notification);
        }
    }
}
