/*
 * Fills the active tab by fetching active coupons and "System" gift coupons at the same time. It
 * then joins them, active coupons first and gifts after, into a fresh collection.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using Talvotor.Core.Extensions;
using Talvotor.Core.ViewModels.Coupons.Items;
using Talvotor.Core.ViewModels.Coupons.Pages.Abstract;

using CouponsLocalization = Talvotor.Core.Localization.Coupons;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Coupons.Pages
{
    public sealed class CouponsActivePageViewModel : CouponsPageBaseViewModel
    {
        public CouponsActivePageViewModel()
            : base()
        {
            Title = CouponsLocalization.CouponsResources.Active;
        }

        public override async Task LoadCoupons()
        {
            var couponsTask = CouponsService.GetActiveCoupons(OnUnbindCTS);
            var giftsTask = CouponsService.GetGiftCoupons("System", OnUnbindCTS);

            // After WhenAll completes, Result returns without blocking. If either call throws,
            // WhenAll rethrows and CouponItems is left unchanged.
            await Task.WhenAll(couponsTask, giftsTask);

            var coupons = couponsTask.Result;
            var gifts = giftsTask.Result;

            List<CouponItemVm> data = new();

            // Sources the extension reports as null or empty are skipped, so one empty source
            // still shows the other. If both are empty, the tab gets an empty collection.
            if (!coupons.IsNullOrEmpty())
                data.AddRange(coupons);

            if (!gifts.IsNullOrEmpty())
                data.AddRange(gifts);

            CouponItems = new MvxObservableCollection<CouponItemVm>(data);
        }
    }
}
