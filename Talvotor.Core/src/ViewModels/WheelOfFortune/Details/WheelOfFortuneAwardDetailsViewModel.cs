/*
 * Shows the award from a wheel-of-fortune spin and routes the user either to the award itself or
 * to the list where such awards are kept. Prepare stores the result and sets DetailsAvailable for
 * coupon, points, bonus and keyset points awards. BackgroundInitialize then fetches the coupon
 * when the award is a coupon with a key. The details command needs that fetched coupon for coupon
 * awards, while the other award types pass the result on to TransactionDetailsViewModel.
 */
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Talvotor.API.Models.WheelOfFortune.Award;
using Talvotor.Core.Implementations.MvvmCross;
using Talvotor.Core.Services.Coupons;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Coupons;
using Talvotor.Core.ViewModels.Coupons.Details;
using Talvotor.Core.ViewModels.Coupons.Items;
using Talvotor.Core.ViewModels.Transactions.Main;
using Talvotor.Core.ViewModels.Transactions.Details;
using Talvotor.Core.Model.Navigation.Parameters;

namespace Talvotor.Core.ViewModels.WheelOfFortune.Details;

public class WheelOfFortuneAwardDetailsViewModel : BaseViewModel<WheelOfFortuneWinResultParameter>
{
    /// <summary>
    /// Stays null until the coupon fetch completes, and stays null for any award that is not a
    /// coupon with a key.
    /// </summary>
    private CouponItemVm? _couponItemVm;

    /// <summary>
    /// Static and readonly, so it is resolved once when the type is first used, and the IoC
    /// container must be ready by then.
    /// </summary>
    private static readonly ICouponsVmService CouponsService = Mvx.IoCProvider!.Resolve<ICouponsVmService>();
    
    private WheelOfFortuneWinResultParameter _awardItem;
    public WheelOfFortuneWinResultParameter AwardItem
    {
        get => _awardItem;
        set => SetProperty(ref _awardItem, value);
    }

    public IMvxCommand ToAwardListDetailsCommand { get; init; }
    
    public IMvxCommand ToAwardsListCommand { get; init; }
    
    private bool _detailsAvailable;
    public bool DetailsAvailable
    {
        get => _detailsAvailable;
        set => SetProperty(ref _detailsAvailable, value);
    }

    public WheelOfFortuneAwardDetailsViewModel()
    {
        ToAwardListDetailsCommand = new MvxAsyncCommand(async () => {
            switch (AwardItem.AwardType)
            {
                case WheelOfFortuneAward.Coupon:
                    // Until the coupon has loaded the command does nothing; a coupon type other
                    // than the three listed also leads nowhere.
                    if (_couponItemVm is not null)
                    {
                        switch (_couponItemVm.Type)
                        {
                            case CouponType.Promo:
                            case CouponType.Contest:
                                await NavigationService.Navigate<CouponDetailsViewModel, CouponItemVm>(_couponItemVm);
                                break;
                            case CouponType.Gift:
                                await NavigationService.Navigate<CouponGiftDetailsViewModel, CouponItemVm>(_couponItemVm);
                                break;
                        }
                    }
                    break;
                case WheelOfFortuneAward.Bonus when AwardItem != null:
                case WheelOfFortuneAward.KeysetPoints when AwardItem != null:
                case WheelOfFortuneAward.Points when AwardItem != null:
                   // TransactionDetailsViewModel takes the result through its own Prepare overload
                   // and builds an entry without an id, so it shows the award without loading
                   // history.
                   await NavigationService.Navigate<TransactionDetailsViewModel, WheelOfFortuneWinResultParameter>(AwardItem);
                   break;
            }
        });
        
        ToAwardsListCommand = new MvxAsyncCommand(async () => {
            // Coupon awards lead to the coupons list, and bonus and points awards lead to the
            // transaction history; any other type leaves the command without effect.
            switch (AwardItem.AwardType)
            {
                case WheelOfFortuneAward.Coupon:
                    await NavigationService.Navigate<CouponsInnerViewModel>();
                    break;
                case WheelOfFortuneAward.Bonus:
                case WheelOfFortuneAward.KeysetPoints:
                case WheelOfFortuneAward.Points:
                    await NavigationService.Navigate<TransactionsViewModel>();
                    break;
            }
        });
    }

    public override void Prepare(WheelOfFortuneWinResultParameter parameter)
    {
        AwardItem = parameter;
        DetailsAvailable = AwardItem.AwardType is WheelOfFortuneAward.Coupon or WheelOfFortuneAward.Points or
            WheelOfFortuneAward.Bonus or WheelOfFortuneAward.KeysetPoints;
    }
    
    protected override async Task BackgroundInitialize()
    {
        var awardItem = AwardItem;
        
        if (awardItem is {AwardType: WheelOfFortuneAward.Coupon} && awardItem.CouponKey is not null)
        {
            IsLoading = true;
            
            _couponItemVm = await CouponsService.GetCoupon(AwardItem.CouponKey, OnUnbindCTS);
            
            IsLoading = false;
        }
    }
}
