/*
 * Runs the wheel onboarding flow. The constructor builds three slides numbered 0 to 2, and
 * CurrentPage holds the page shown. Nothing in this class writes CurrentPage, so it changes only
 * through its public setter. The completion command records the completed flag in AppSettings and
 * then opens the wheel screen.
 */
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.WheelOfFortune.Onboarding.Items;
using Talvotor.Core.ViewModels.WheelOfFortune.Wheel;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System.Threading.Tasks;

namespace Talvotor.Core.ViewModels.WheelOfFortune.Onboarding;

public class WheelOfFortuneOnboardingViewModel : BaseViewModel
{
    private MvxObservableCollection<WheelOfFortuneOnboardingItemVM> _items;
    public MvxObservableCollection<WheelOfFortuneOnboardingItemVM> Items
    {
        get => _items;
        set
        {
            SetProperty(ref _items, value);
        }
    }

    private int _currentPage;
    public int CurrentPage
    {
        get => _currentPage;
        set
        {
            SetProperty(ref _currentPage, value);
        }
    }

    public IMvxCommand CompleteOnboardingCommand { get; init; }

    public WheelOfFortuneOnboardingViewModel() 
    {
        _items = new()
        {
            new() 
            {
                Page = 0
            },
            new()
            {
                Page = 1
            },
            new()
            {
                Page = 2
            }
        };

        CompleteOnboardingCommand = new MvxAsyncCommand(CompleteOnboardingCommandExecute);
    }

    private async Task CompleteOnboardingCommandExecute() 
    {
        // The flag is written before navigation starts, so it is recorded whatever the navigation
        // then does.
        AppSettings.WheelOfFortuneOnboardingCompleted = true;

        await NavigationService.Navigate<WheelOfFortuneViewModel>();
    }
}
