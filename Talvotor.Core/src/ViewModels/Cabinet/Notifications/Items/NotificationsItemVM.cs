/*
 * Exposes one push notification as a bindable list item. The constructor copies the id, creation
 * time and title from the model into backing fields. Each setter raises a change notification.
 */
using System;
using Talvotor.API.Models.Notification;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Cabinet.Notifications.Items;

public class NotificationsItemVM : MvxViewModel
{
    private int _id;
    private DateTime? _dateTime;
    private string _title;

    public PushNotificationModel Model { get; }

    public NotificationsItemVM(PushNotificationModel model)
    {
        Model     = model;
        _id       = model.Id;
        _dateTime = model.CreatedAt;
        _title    = model.Title;
    }

    public int Id
    {
        get => _id;
        set => SetProperty(ref _id, value);
    }

    public DateTime? DateTime
    {
        get => _dateTime;
        set
        {
            // Date and Time are computed from DateTime, so they are re-announced only when the
            // value actually changes. Both are null when DateTime is null.
            if (SetProperty(ref _dateTime, value))
            {
                RaisePropertyChanged(() => Date);
                RaisePropertyChanged(() => Time);
            }
        }
    }

    /// <summary>
    /// Both are formatted with AppSettings.SettingsCulture, so month names follow that culture
    /// rather than the current thread culture.
    /// </summary>
    public string Date => DateTime?.ToString("dd MMMM yyyy", AppSettings.SettingsCulture);
    public string Time => DateTime?.ToString("HH:mm", AppSettings.SettingsCulture);

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }
}
