/*
 * Describes one onboarding slide by its page number and raises change notification when the number
 * is set.
 */
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.WheelOfFortune.Onboarding.Items;

public class WheelOfFortuneOnboardingItemVM : MvxNotifyPropertyChanged
{

	private int _page;
    public int Page 
    { 
        get => _page;
        set => SetProperty(ref _page, value);
    }
}
