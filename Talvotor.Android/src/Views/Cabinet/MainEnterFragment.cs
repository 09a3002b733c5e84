/*
 * Entry screen shown in a tab with its title cleared. Its device-back behaviour depends on whether
 * onboarding was shown.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using Talvotor.Android.Extensions;
using Talvotor.Android.Presenter;
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Cabinet;

namespace Talvotor.Android.Views.Cabinet;

public class MainEnterFragment : BaseTabPushFragment<MainEnterViewModel>
{
    public MainEnterFragment() : base(Resource.Layout.fragment_main_enter, PresentationHint.None)
    {
        Title = string.Empty;
    }

    /// <summary>
    /// Once onboarding has been shown, this returns false. Before that, back runs SkipCommand and
    /// returns true.
    /// </summary>
    public override bool OnBackPressed()
    {
        if (Core.AppSettings.OnboardingShown)
        { 
            return false;
        }
        else
        { 
            ViewModel?.SkipCommand?.Execute();
            return true;
        }
    }
}
