/*
 * Holds one tab of wheel history: a list of items that its owner fills, and a command that opens
 * the award details screen for a selected item. The list starts as an empty collection, so the
 * owner can call ReplaceWith on it right after construction.
 */
using Talvotor.Core.Model.Navigation.Parameters;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.WheelOfFortune.Details;
using Talvotor.Core.ViewModels.WheelOfFortune.History.Items;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System.Threading.Tasks;

namespace Talvotor.Core.ViewModels.WheelOfFortune.History.Pages;

public class WheelOfFortuneHistoryPageViewModel : BaseViewModel
{
    private MvxObservableCollection<WheelHistoryItemVM> _items;
    public MvxObservableCollection<WheelHistoryItemVM> Items 
    { 
        get => _items; 
        set => SetProperty(ref _items, value); 
    }

    public IMvxCommand ItemSelectCommand { get; init; }

    public WheelOfFortuneHistoryPageViewModel()
    {
        _items = new();

        ItemSelectCommand = new MvxAsyncCommand<WheelHistoryItemVM>(OnItemSelectedExecute);
    }

    private async Task OnItemSelectedExecute(WheelHistoryItemVM item)
    {
        // A null selection is ignored, so navigation only happens for a real item.
        if (item == null) { return; }

        // The wheel screen builds the same parameter type from a new award, so one details screen
        // serves both entry points.
        WheelOfFortuneWinResultParameter param = new(item);

        await NavigationService.Navigate<WheelOfFortuneAwardDetailsViewModel, WheelOfFortuneWinResultParameter>(param);
    }
}
