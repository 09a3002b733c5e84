/*
 * Drives the wheel screen. LoadWheelModel fetches the sectors, rebuilds Configuration, and either
 * enables spinning or starts a countdown; an expired countdown reloads the model. Spinning asks
 * the service for an award, finds its sector index and raises SpinWheelInteraction with it.
 * Setting WheelIsRotating to false counts the spin. The rotating, availability, loading and
 * spin-count setters each re-check whether the spin command can run.
 */
using Talvotor.API.Models.WheelOfFortune.Award;
using Talvotor.API.Models.WheelOfFortune.Data;
using Talvotor.Core.Messages.Home;
using Talvotor.Core.Localization.WheelOfFortune;
using Talvotor.Core.Model.Navigation.Parameters;
using Talvotor.Core.Services.WheelOfFortune;
using Talvotor.Core.ViewModels.Coupons;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Transactions.Main;
using Talvotor.Core.ViewModels.WheelOfFortune.Details;
using Talvotor.Core.ViewModels.WheelOfFortune.History;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Talvotor.Core.ViewModels.WheelOfFortune.Wheel;

public class WheelOfFortuneViewModel : BaseViewModel, IWheelOfFortuneTimerViewModel
{
    public string AwardShareLink = "https://www.musicstore.example/app";

    /// <summary>
    /// Always true; LoadWheelModel raises a change for it once sectors and Configuration are ready.
    /// </summary>
    public bool WheelIsInitialized { get; } = true;

    const float SpinTimeInSeconds = 5f;
    const int SpinRotations = 10;

    private WheelAwardModel _award;
    private bool _wheelIsRotating;
    private bool _wheelIsAvailable;
    private int _wheelSpinCount;
    private MvxObservableCollection<WheelSector> _items;

    public static int RepostBonuses => 100;

    /// <summary>
    /// Resolved from the IoC container on every access.
    /// </summary>
    private static IWheelOfFortuneVmService WheelOfFortuneService => Mvx.IoCProvider.Resolve<IWheelOfFortuneVmService>();

    #region Bindings

    public virtual WheelAwardModel Award
    {
        get => _award;
        set => SetProperty(ref _award, value);
    }

    public bool WheelIsRotating
    {
        get => _wheelIsRotating;
        set
        {
            SetProperty(ref _wheelIsRotating, value);

            // Any write of false runs OnWheelSpinEnd, even one that leaves the value unchanged, so
            // each such write counts as one finished spin.
            if (!WheelIsRotating)
            {
                OnWheelSpinEnd();
            }

            SpinWheelCommand.RaiseCanExecuteChanged();
        }
    }

    public bool WheelIsAvailable
    {
        get => _wheelIsAvailable;
        set
        {
            SetProperty(ref _wheelIsAvailable, value);

            SpinWheelCommand.RaiseCanExecuteChanged();
        }
    }

    public override bool IsLoading
    {
        get => base.IsLoading;
        set
        {
            base.IsLoading = value;

            SpinWheelCommand.RaiseCanExecuteChanged();
        }
    }

    public int WheelSpinCount
    {
        get => _wheelSpinCount;
        set
        {
            SetProperty(ref _wheelSpinCount, value);

            SpinWheelCommand.RaiseCanExecuteChanged();
        }
    }

    public MvxObservableCollection<WheelSector> Items 
    { 
        get => _items; 
        set => SetProperty(ref _items, value); 
    }

    public IMvxCommand SpinWheelCommand { get; init; }

    public IMvxCommand ToWheelHistoryCommand { get; init; }

    public IMvxCommand ToAwardDetailsCommand { get; init; }

    public IMvxCommand ToAwardsListCommand { get; init; }

    public IMvxCommand AwardRepostCommand { get; init; }

    public IMvxCommand OnAwardClosedCommand { get; init; }

    public WheelOfFortuneConfiguration Configuration { get; private set; }

    public WheelOfFortuneTimer WheelOfFortuneTimer { get; init; }


    #endregion Bindings

    public MvxInteraction<int> SpinWheelInteraction { get; init; }

    public MvxInteraction UnlockHistoryInteraction { get; init; }


    public WheelOfFortuneViewModel()
    {
        _items = new();

        SpinWheelCommand = new MvxAsyncCommand(async () => 
        {
            // A result of -1 means no award came back, or the award matched no sector; then no
            // spin is requested.
            int i = await GetWinSection();
            if(i != -1)
            {
                SpinWheelInteraction?.Raise(i);
            }
        }, CanSpinWheel);

        ToWheelHistoryCommand = new MvxAsyncCommand(ToWheelHistoryCommandExecute);


        SpinWheelInteraction = new();

        UnlockHistoryInteraction = new();

        WheelOfFortuneTimer = new(() => 
        {
            // The timer calls this from its Elapsed handler, and Task.Run starts the reload
            // without waiting for it there.
            Task.Run(async () => await LoadWheelModel());
        });

        ToAwardDetailsCommand = new MvxAsyncCommand(async () => 
        {
            if(Award != null) 
            {
                var param = new WheelOfFortuneWinResultParameter(Award);

                await NavigationService.Navigate<WheelOfFortuneAwardDetailsViewModel, WheelOfFortuneWinResultParameter>(param);
            }
        });

        ToAwardsListCommand = new MvxAsyncCommand(async () => 
        {
            // Coupon awards open the coupons screen, and discount, bonus and super prize awards
            // open transactions. A null Award or any other type does nothing.
            switch (Award?.AwardType)
            {
                case WheelOfFortuneAward.Coupon:
                case WheelOfFortuneAward.CouponForBonus:
                    await NavigationService.Navigate<CouponsInnerViewModel>();
                    break;
                case WheelOfFortuneAward.Discount:
                case WheelOfFortuneAward.Bonus:
                case WheelOfFortuneAward.SuperPrize:
                    await NavigationService.Navigate<TransactionsViewModel>();
                    break;
                default:
                    break;
            }
        });

        AwardRepostCommand = new MvxAsyncCommand(async () =>
        {
            IsLoading = true;
            await WheelOfFortuneService.ClaimWheelRepostAward(default);
            IsLoading = false;
        }, () => !IsLoading);

        OnAwardClosedCommand = new MvxAsyncCommand(LoadWheelModel);
    }


    #region Lifecycle

    protected override async Task BackgroundInitialize()
    {
        await LoadWheelModel();
    }

    #endregion Lifecycle


    private async Task LoadWheelModel() 
    {
        IsLoading = true;

        WheelModel wheelModel = await WheelOfFortuneService.GetWheelModel();

        IsLoading = false;

        // A missing sector list leaves the previous sectors, configuration and timer as they were;
        // IsLoading was already reset above.
        if (wheelModel.WheelSectors == null) { return; }

        Items.ReplaceWith(wheelModel.WheelSectors);

        // Configuration follows the order of Items, so a sector index also indexes WheelSectors.
        // For example, [Bonus, SuperPrize, Coupon] gives NumberOfSectors 3 and SuperPrizeIndex 1.
        Configuration = new()
        {
            WheelSectors = Items.Select(item => item.AwardType).ToList(),
            SpinTimeInSeconds = SpinTimeInSeconds,
            SpinRotations = SpinRotations
        };

        // Stopping first sets Countdown to zero, so when spinning is allowed CanSpinWheel's
        // countdown check passes.
        WheelOfFortuneTimer.StopCountdown();
        if (!wheelModel.IsAllowed)
        {
            WheelOfFortuneTimer.StartWheelOfFortuneCountdown(wheelModel.NextAllowedRequestTime);
        }

        await RaisePropertyChanged(nameof(WheelIsInitialized));
        // Set last, so the spin command is re-checked after Configuration and the timer are
        // updated.
        WheelIsAvailable = wheelModel.IsAllowed;
    }

    private void OnWheelSpinEnd()
    {
        // The count setter refreshes the spin command; then the first-spin flag goes to
        // AppSettings and history is unlocked.
        WheelSpinCount++;
        AppSettings.WheelOfFortuneFirstSpinDone = true;
        UnlockHistoryInteraction.Raise();

        Messenger.Publish(new CustomerInfoUpdateRequestedMessage(this), false);
    }

    private async Task<int> GetWinSection()
    {
        IsLoading = true;

        WheelAwardsList awardsList = await WheelOfFortuneService.GetWheelAward();
        // Only the first award is used; a null or empty list returns -1 below.
        WheelAwardModel wheelAward = awardsList.Awards?.FirstOrDefault();

        IsLoading = false;

        if (wheelAward == null) { return -1; }

        // Sectors are matched by Id, and the position returned is the index in Items. For example,
        // a match on the third sector returns 2.
        WheelSector section = Items.FirstOrDefault(item => item.Id == wheelAward.Id);

        if (section == null) { return -1; }

        // Award is set only when a matching sector exists.
        Award = wheelAward;

        return Items.IndexOf(section);
    }

    private async Task ToWheelHistoryCommandExecute() 
    {
        await NavigationService.Navigate<WheelOfFortuneHistoryViewModel>();
    }

    private bool CanSpinWheel()
    {
        // All three flags must allow spinning, and then the countdown must be at or below zero. A
        // null timer gives a null that compares false.
        if(!WheelIsRotating && !IsLoading && WheelIsAvailable) 
        {
            return WheelOfFortuneTimer?.Countdown.TotalSeconds <= 0;
        }

        return false;
    }
}

/// <summary>
/// Конфигурация колеса фортуны.
/// </summary>
public class WheelOfFortuneConfiguration
{
    /// <summary>
    /// Секунды на вращение.
    /// </summary>
    public float SpinTimeInSeconds { get; init; }

    /// <summary>
    /// Количество оборотов в секунды.
    /// </summary>
    public float SpinRotations { get; init; }

    /// <summary>
    /// Секторы колеса фортуны.
    /// </summary>
    public IList<WheelOfFortuneAward> WheelSectors { get; init; }

    /// <summary>
    /// Количество секторов колеса фортуны.
    /// </summary>
    public int NumberOfSectors => WheelSectors?.Count ?? 0;

    /// <summary>
    /// Индекс суперприза (позиция в секторе).
    /// </summary>
    public int SuperPrizeIndex => WheelSectors?.IndexOf(WheelOfFortuneAward.SuperPrize) ?? -1;
}
