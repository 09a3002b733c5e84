/*
 * Holds the coupon item passed in by navigation so a description view can bind to it, with the
 * title taken from the coupons resources.
 */
using Talvotor.Core.Localization.Coupons;
using Talvotor.Core.Model;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Common;
using Talvotor.Core.ViewModels.Common.Items;
using Talvotor.Core.ViewModels.Coupons.Items;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Coupons.Details
{
    public class CouponDescriptionViewModel : BaseViewModel, IMvxViewModel<CouponItemVm>
    {
        private CouponItemVm _coupon;
        public CouponItemVm Coupon => _coupon;

        public CouponDescriptionViewModel()
        {
            Title = CouponsResources.DescriptionTitle;
        }

        public void Prepare(CouponItemVm parameter)
        {
            // Coupon stays null until Prepare has stored the navigation parameter.
            _coupon = parameter;
        }
    }
}
