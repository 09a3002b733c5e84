/*
 * Fills the archived tab from a single service call that returns items ready to show.
 */
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using Talvotor.Core.Extensions;
using Talvotor.Core.ViewModels.Coupons.Items;
using Talvotor.Core.ViewModels.Coupons.Pages.Abstract;

using CouponsLocalization = Talvotor.Core.Localization.Coupons;

namespace Talvotor.Core.ViewModels.Coupons.Pages
{
    public sealed class CouponsArchivePageViewModel : CouponsPageBaseViewModel
    {
        public CouponsArchivePageViewModel()
            : base()
        {
            Title = CouponsLocalization.CouponsResources.Acrhived;
        }

        public override async Task LoadCoupons()
        {
            var result = await CouponsService.GetArchivedCoupons(OnUnbindCTS);
            // A null or empty result keeps the existing CouponItems, so a reload that returns
            // nothing leaves the earlier items on screen.
            if (!result.IsNullOrEmpty())
                CouponItems = new MvxObservableCollection<CouponItemVm>(result);
        }
    }
}
