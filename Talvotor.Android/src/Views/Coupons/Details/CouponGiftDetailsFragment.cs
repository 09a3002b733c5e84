/*
 * Shows gift coupon details as a modal screen inflated from fragment_coupon_gift_details, bound to
 * CouponGiftDetailsViewModel, with no code of its own beyond the base class.
 */
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Coupons.Details;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;

namespace Talvotor.Android.Views.Coupons.Details
{
    public class CouponGiftDetailsFragment : BaseModalFragment<CouponGiftDetailsViewModel>
    {
        public CouponGiftDetailsFragment()
            : base(Resource.Layout.fragment_coupon_gift_details, int.MinValue)
        {
        }
    }
}
