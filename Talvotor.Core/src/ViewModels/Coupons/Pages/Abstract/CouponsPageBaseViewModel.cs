/*
 * Base for one tab of the coupons screen. It resolves the coupons service when constructed, holds
 * the tab's item list and leaves LoadCoupons to subclasses, which replace CouponItems with a new
 * collection. Its single command opens a details screen chosen by the tapped coupon's type.
 */
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Coupons.Details;
using Talvotor.Core.ViewModels.Coupons.Items;
using Talvotor.Core.Services.Coupons;

namespace Talvotor.Core.ViewModels.Coupons.Pages.Abstract
{
    public abstract class CouponsPageBaseViewModel : BaseViewModel
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so the service must already be
        /// registered in the IoC container when any page is created.
        /// </summary>
        protected readonly ICouponsVmService CouponsService = Mvx.IoCProvider.Resolve<ICouponsVmService>();

        private MvxObservableCollection<CouponItemVm> _couponItems;

        public IMvxCommand<CouponItemVm> GoToCouponDetailsCommand { get; private set; }

        public MvxObservableCollection<CouponItemVm> CouponItems
        {
            get => _couponItems;
            set => SetProperty(ref _couponItems, value);
        }

        public abstract Task LoadCoupons();

        protected CouponsPageBaseViewModel()
        {
            // Starts with an empty collection so bindings see a non-null list before the first
            // load.
            CouponItems = new MvxObservableCollection<CouponItemVm>();

            GoToCouponDetailsCommand = new MvxCommand<CouponItemVm>((CouponItemVm coupon) =>
            {
                // Gift coupons open the gift details screen, while Promo and Contest share the
                // general details screen. Any other type does nothing.
                switch (coupon.Type)
                {
                    case CouponType.Gift:
                        NavigationService.Navigate<CouponGiftDetailsViewModel, CouponItemVm>(coupon);
                        break;
                    case CouponType.Promo:
                    case CouponType.Contest:
                        NavigationService.Navigate<CouponDetailsViewModel, CouponItemVm>(coupon);
                        break;
                    default:
                        break;
                }
            });
        }
    }
}
