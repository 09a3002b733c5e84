/*
 * Holds two screens for gift coupons. CouponGiftDetailsViewModel shows a coupon that comes from
 * navigation or from the disc_gift deeplink, and it fetches the coupon by id when it arrives as a
 * placeholder. It lets a user without a token go to login, and on request it asks the coupons
 * service for a gift and passes a non-null response on to CouponGiftRequestViewModel. That second
 * screen turns the response into display flags and texts once, in Prepare, and offers a command
 * that pops back to the root.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Talvotor.Core.Attributes;
using Talvotor.Core.Services.Coupons;
using Talvotor.API.Models.Response;
using Talvotor.API.Models.Coupons;
using Talvotor.API.Extensions;
using Talvotor.Core.Model.Navigation.Hints;
using Talvotor.Core.Localization.Coupons;
using Talvotor.Core.ViewModels.Coupons.Items;
using MvvmCross;
using MvvmCross.ViewModels;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.Model.Bundle;

namespace Talvotor.Core.ViewModels.Coupons.Details;

[Deeplink("disc_gift")]
public class CouponGiftDetailsViewModel : BaseViewModel, IMvxViewModel<CouponItemVm>, IMvxViewModel<DeeplinkBundle>
{
    private CouponItemVm? _coupon;

    public CouponGiftDetailsViewModel()
    {
        Title = CouponsResources.DetailsTitle;

        GoToDescriptionCommand = new MvxCommand(() =>
        {
            NavigationService.Navigate<CouponDescriptionViewModel, CouponItemVm>(Coupon!);
        });

        AuthCommand = new MvxCommand(() =>
        {
            NavigationService.ChangePresentation(new LoginPresentationHint());
        });

        GiftRequestCommand = new MvxAsyncCommand(async () =>
        {
            await LoadCoupons();
        });
    }

    public IMvxCommand GoToDescriptionCommand { get; private set; } = null!;

    public IMvxCommand AuthCommand { get; private set; } = null!;

    public IMvxCommand GiftRequestCommand { get; private set; } = null!;

    /// <summary>
    /// Needs a customer token and a coupon that is not archived; it reads _coupon without a null
    /// check, so a coupon must already have been prepared.
    /// </summary>
    public bool CanRequestGift => IsAuthorized && !_coupon!.IsArchived;

    /// <summary>
    /// Reads the token from AppSettings on every get; nothing raises a change when the token
    /// changes, so ViewAppearing raises these properties itself.
    /// </summary>
    public bool IsAuthorized => !string.IsNullOrEmpty(AppSettings.CustomerToken);

    public CouponItemVm? Coupon
    {
        get => _coupon;
        private set
        {
            // CanRequestGift is raised only when the coupon actually changed.
            if (SetProperty(ref _coupon, value, nameof(Coupon)))
                RaisePropertyChanged(nameof(CanRequestGift));
        }
    }

    /// <summary>
    /// Re-raises the properties that depend on auth each time the view appears, so a login
    /// completed elsewhere is reflected when this screen shows again.
    /// </summary>
    public override void ViewAppearing()
    {
        base.ViewAppearing();
        RaisePropertyChanged(nameof(IsAuthorized));
        RaisePropertyChanged(nameof(CanRequestGift));
    }

    /// <summary>
    /// Resolved from the IoC container when the instance is created.
    /// </summary>
    private readonly ICouponsVmService _couponsVmService = Mvx.IoCProvider!.Resolve<ICouponsVmService>();

    public void Prepare(DeeplinkBundle parameter)
    {
        // Builds the same placeholder as the promo deeplink: an empty Title marks it for fetching
        // in Initialize.
        _coupon = new CouponItemVm
        {
            Title = string.Empty,
            Id = parameter.Data.ContainsKey("id") ? parameter.Data["id"] : null
        };
    }

    public void Prepare(CouponItemVm parameter)
    {
        // Sets the field directly, so neither Coupon nor CanRequestGift is raised here.
        _coupon = parameter;
    }

    public override async Task Initialize()
    {
        await base.Initialize();


        if (_coupon!.Title == string.Empty && _coupon.Id != null)
        {
            IsLoading = true;
            await LoadCouponIfDeeplink();
            IsLoading = false;
        }
    }

    private async Task LoadCouponIfDeeplink()
    {
        Coupon = await Mvx.IoCProvider!.Resolve<ICouponsVmService>().GetCoupon(_coupon!.Id!, OnUnbindCTS);
    }

    /// <summary>
    /// Universal coupons are requested by their own Id through CouponGiftRequest, and every other
    /// type goes through CouponRequest with the fixed argument "System". A null response leaves the
    /// user on this screen, and an exception goes to OnException. In either case IsLoading is
    /// cleared in finally.
    /// </summary>
    private async Task LoadCoupons()
    {
        CouponRequestResponse? response;
        IsLoading = true;

        try
        {
            if (Coupon!.Type == CouponType.Universal)
            {
                response = await _couponsVmService.CouponGiftRequest(Coupon.Id!, OnUnbindCTS);
            }
            else
            {
                response = await _couponsVmService.CouponRequest("System", OnUnbindCTS);
            }

            if (response != null)
            {
                // The navigation to the result screen is dispatched to the main thread.
                InvokeOnMainThread(() => NavigationService.Navigate<CouponGiftRequestViewModel, CouponRequestResponse>(response));
            }
        }
        catch (Exception ex)
        {
            OnException(ex);
        }
        finally
        {
            IsLoading = false;
        }
    }
}

/// <summary>
/// Shows the outcome of a gift request as read-only values computed once in Prepare; none of them
/// raise change notifications.
/// </summary>
public class CouponGiftRequestViewModel : BaseViewModel, IMvxViewModel<CouponRequestResponse>
{
    private CouponRequestResponse? _couponData;
    private double _bonuses;
    private bool _coupons;
    private string? _description;
    private bool _win;
    private string? _next;

    public CouponGiftRequestViewModel()
    {
        Title = CouponsResources.DetailsTitle;

        InitializeCommands();
    }

    public IMvxCommand NextCommand { get; private set; } = null!;

    public CouponRequestResponse? CouponData => _couponData;

    public double Bonuses => _bonuses;

    public bool Coupons => _coupons;

    public string? Description => _description; 

    public bool Win => _win;

    public string? Next => _next;

    public void Prepare(CouponRequestResponse parameter)
    {
        _couponData = parameter;
        // Charge is copied to Bonuses whatever the outcome.
        _bonuses = parameter.Charge;
        _win = parameter.Win;

        // Win with an empty Coupons list gives Coupons false and the bonuses title, while Win with
        // coupons gives Coupons true and the coupons title. A loss always gives Coupons true, the
        // lose title and the lose next text.
        if (parameter.Win)
        {
            _coupons = !parameter.Coupons.IsNullOrEmpty();

            _description = !parameter.Coupons.IsNullOrEmpty() ? CouponsResources.GiftCouponsTitle : CouponsResources.GiftBonusesTitle;

            _next = CouponsResources.GiftBonusesThanks;
        }
        else
        {
            _coupons = true;

            _description = CouponsResources.GiftLoseTitle;

            _next = CouponsResources.GiftLoseNext;
        }
    }

    private void InitializeCommands()
    {
        // Pops back to the root through a presentation hint, with CloseAllTabs turned off.
        NextCommand = new MvxCommand(() =>
        {
            NavigationService!.ChangePresentation(new PopToRootPresentationHint(this, false)
            {
                CloseAllTabs = false
            });
        });
    }
}
