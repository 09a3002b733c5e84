/*
 * Shows one notification in a tab as a pushed fragment and labels its more-details button with
 * localized text once the view exists.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Presenters.Attributes;
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Cabinet.Notifications;
using Talvotor.Core.Localization;

namespace Talvotor.Android.Views.Cabinet.Notifications;
public class NotificationsDetailFragment : BaseTabPushFragment<NotificationsDetailViewModel>
{
    public NotificationsDetailFragment() :
        base(Resource.Layout.fragment_notifications_detail)
    { }


    public override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        // The button is looked up only after the base call above, which handles view creation.
        var buttonMore = view.FindViewById<Button>(Resource.Id.notification_detail_more);
        buttonMore.Text = CommonResources.MoreDetails;
    }
}
