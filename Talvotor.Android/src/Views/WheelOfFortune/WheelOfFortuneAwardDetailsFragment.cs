/*
 * Shows the details of a wheel-of-fortune award in a modal fragment. After the view is created,
 * the award type text view is bound to the view model's AwardItem.AwardType, and a fixed lookup
 * table turns the enum value into localized text.
 */
using Android.Views;
using Android.Widget;
using Talvotor.API.Models.WheelOfFortune.Award;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.Localization.WheelOfFortune;
using Talvotor.Core.ViewModels.WheelOfFortune.Details;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Converters;

namespace Talvotor.Android.Views.WheelOfFortune;

public class WheelOfFortuneAwardDetailsFragment : BaseModalFragment<WheelOfFortuneAwardDetailsViewModel>
{
    public WheelOfFortuneAwardDetailsFragment() : base(Resource.Layout.WheelOfFortuneAwardDetailsFragmentLayout)
    { 
    }


    public override void OnViewCreated(View view, global::Android.OS.Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        var awardTypeTv = view.FindViewById<TextView>(Resource.Id.awardTypeTv);

        using var set = this.CreateBindingSet<WheelOfFortuneAwardDetailsFragment, WheelOfFortuneAwardDetailsViewModel>();

        // Coupon maps to the Coupons text, while TalvotorFive, TalvotorTen and TalvotorFiveTimes
        // all map to the LastTransacton text; no other award values are listed.
        set.Bind(awardTypeTv).To(vm => vm.AwardItem.AwardType).WithDictionaryConversion<WheelOfFortuneAward, string>(new Dictionary<WheelOfFortuneAward, string>()
        {
            [WheelOfFortuneAward.Coupon] = WheelOfFortuneResources.Coupons,
            [WheelOfFortuneAward.TalvotorFive] = WheelOfFortuneResources.LastTransacton,
            [WheelOfFortuneAward.TalvotorTen] = WheelOfFortuneResources.LastTransacton,
            [WheelOfFortuneAward.TalvotorFiveTimes] = WheelOfFortuneResources.LastTransacton
        });
    }
}
