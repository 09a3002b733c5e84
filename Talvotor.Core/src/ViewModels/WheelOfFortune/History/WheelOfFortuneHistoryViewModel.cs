/*
 * Drives the wheel history screen with two tabs filled from a single service call. The constructor
 * creates both page view models. BackgroundInitialize fetches the history, then loads every record
 * into the first page and only the winning records into the second. IsLoading is true while the
 * fetch runs.
 */
using Talvotor.API.Models.WheelOfFortune.History;
using Talvotor.Core.Localization.WheelOfFortune;
using Talvotor.Core.Services.WheelOfFortune;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.WheelOfFortune.History.Pages;
using MvvmCross;
using MvvmCross.ViewModels;
using System.Linq;
using System.Threading.Tasks;

namespace Talvotor.Core.ViewModels.WheelOfFortune.History;

public class WheelOfFortuneHistoryViewModel : BaseViewModel
{
    private MvxObservableCollection<WheelOfFortuneHistoryPageViewModel> _historyPages;
    public MvxObservableCollection<WheelOfFortuneHistoryPageViewModel> HistoryPages
    {
        get => _historyPages;
        set
        {
            SetProperty(ref _historyPages, value);
        }
    }

    /// <summary>
    /// Resolved from the IoC container on every access rather than stored.
    /// </summary>
    private static IWheelOfFortuneVmService WheelOfFortuneService => Mvx.IoCProvider.Resolve<IWheelOfFortuneVmService>();

    public WheelOfFortuneHistoryViewModel()
    {
        Title = WheelOfFortuneResources.HistoryTitle;

        // Order matters: BackgroundInitialize fills them by position, putting all records at index
        // 0 and wins at index 1.
        HistoryPages = new()
        {
            new WheelOfFortuneHistoryPageViewModel(),
            new WheelOfFortuneHistoryPageViewModel(),
        };
    }

    #region Lifecycle

    protected override async Task BackgroundInitialize()
    {
        IsLoading = true;

        WheelHistoryItemsList historyItemsList = await WheelOfFortuneService.GetWheelHistory();

        // With no history items, both tabs keep their current collections, and IsLoading has to be
        // reset here because the final reset is skipped.
        if (historyItemsList.HistoryItems == null) { IsLoading = false; return; }

        HistoryPages[0].Items.ReplaceWith(
            historyItemsList.HistoryItems.Select(
                item => 
                    new Items.WheelHistoryItemVM(item)
            )
        );

        // Each tab builds its own WheelHistoryItemVM objects, so a winning record exists twice.
        // For example, five records with two wins give five items on page 0 and two on page 1.
        HistoryPages[1].Items.ReplaceWith(
            historyItemsList.HistoryItems.Where(
                item => 
                    item.IsWin
            ).Select(
                item => 
                    new Items.WheelHistoryItemVM(item)
            )
        );

        IsLoading = false;
    }

    #endregion Lifecycle
}
