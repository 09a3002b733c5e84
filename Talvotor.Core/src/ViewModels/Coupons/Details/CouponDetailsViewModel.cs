/*
 * Shows one coupon, reached either by navigation with a CouponItemVm or through the disc_promo
 * deeplink carrying an id. A deeplink produces a placeholder coupon with an empty Title, and
 * Initialize treats an empty Title plus a non-null Id as the signal to fetch the full coupon from
 * the coupons service. Commands open the description screen and copy the coupon's Id to the
 * clipboard.
 */
using MvvmCross.Commands;
using Talvotor.Core.Services.Coupons;
using Talvotor.Core.ViewModels.Coupons.Items;
using Talvotor.Core.Attributes;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using MvvmCross.ViewModels;
using Talvotor.Core.Localization.Coupons;
using MvvmCross;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.Model.Bundle;
using MvvmCross.Navigation;

namespace Talvotor.Core.ViewModels.Coupons.Details;

[Deeplink("disc_promo")]
public class CouponDetailsViewModel : BaseViewModel, IMvxViewModel<CouponItemVm>, IMvxViewModel<DeeplinkBundle>
{
    private CouponItemVm? _coupon;

    public CouponDetailsViewModel()
    {
        Title = CouponsResources.DetailsTitle;

        GoToDescriptionCommand = new MvxAsyncCommand(async () =>
        {
            await NavigationService.Navigate<CouponDescriptionViewModel, CouponItemVm>(Coupon);
        });

        CopyPromoCommand = new MvxAsyncCommand(CopyPromoAsync);
    }

    public CouponItemVm? Coupon
    {
        get => _coupon;
        // DetailsDescription is also raised here, because it is computed from the coupon.
        private set
        {
            SetProperty(ref _coupon, value, nameof(Coupon));
            RaisePropertyChanged(nameof(DetailsDescription));
        }
    }

    public IMvxCommand? GoToDescriptionCommand { get; init; } = null!;

    public IMvxCommand? CopyPromoCommand { get; init; } = null!;

    /// <summary>
    /// Reads _coupon without a null check, so a coupon must have been set by one of the Prepare
    /// overloads before this is read.
    /// </summary>
    public string DetailsDescription => !_coupon!.IsUsed ? CouponsResources.DetailsExpired : CouponsResources.DetailsUsed;

    /// <summary>
    /// Writes the field directly, so no change is raised; when the "id" key is missing, Id stays
    /// null and Initialize skips the fetch.
    /// </summary>
    public void Prepare(DeeplinkBundle parameter)
    {
        _coupon = new CouponItemVm
        {
            Title = string.Empty,
            Id = parameter.Data.ContainsKey("id") ? parameter.Data["id"] : null
        };
    }

    public void Prepare(CouponItemVm parameter)
    {
        Coupon = parameter;
    }

    public override async Task Initialize()
    {
        await base.Initialize();

        // A coupon with a non-empty Title, or one without an Id, is shown as given with no fetch.
        if (_coupon!.Title == string.Empty && _coupon.Id != null)
        {
            IsLoading = true;
            await LoadCouponIfDeeplink();
            IsLoading = false;
        }
    }


    private async Task LoadCouponIfDeeplink()
    {
        // Assigning through the property notifies both Coupon and DetailsDescription; OnUnbindCTS
        // is passed as the cancellation token.
        Coupon = await Mvx.IoCProvider!.Resolve<ICouponsVmService>().GetCoupon(_coupon!.Id!, OnUnbindCTS);
    }


    /// <summary>
    /// Copies the coupon's Id as the promo code, then confirms with an alert.
    /// </summary>
    private async Task CopyPromoAsync()
    {
        await Clipboard.SetTextAsync(Coupon!.Id);

        await UserDialogs.Alert(CouponsResources.SuccessCopyPromocode);
    }
}
