/*
 * Shows a coupon's description as a modal screen inflated from fragment_coupon_description, bound
 * to CouponDescriptionViewModel, with no code of its own beyond the base class.
 */
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Coupons.Details;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;

namespace Talvotor.Android.Views.Coupons.Details
{
    public class CouponDescriptionFragment : BaseModalFragment<CouponDescriptionViewModel>
    {
        public CouponDescriptionFragment()
            : base(Resource.Layout.fragment_coupon_description, int.MinValue)
        {
        }
    }
}
