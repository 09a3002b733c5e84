/*
 * Lists notifications in a tab as a pushed fragment, inflating the notifications layout and
 * leaving everything else to the base class.
 */
using Talvotor.Android.Presenter;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Notifications;

namespace Talvotor.Android.Views.Cabinet.Notifications;
public class NotificationsFragment : BaseTabPushFragment<NotificationsViewModel>
{
    public NotificationsFragment() :
    base(Resource.Layout.fragment_notifications)
    { }
}
