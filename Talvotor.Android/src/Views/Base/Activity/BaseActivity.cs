using Android.OS;
using MvvmCross;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Talvotor.Android.Views.Base.Fragment;

namespace Talvotor.Android.Views.Base.Activity;

/// <summary>
/// The app's activity: its layout holds the fragments that the presenter shows.
/// </summary>
public abstract class BaseActivity<TViewModel> : MvxActivity<TViewModel>
    where TViewModel : class, IMvxViewModel
{
    private readonly int _layoutId;

    protected BaseActivity(int layoutId)
    {
        _layoutId = layoutId;
    }

    /// <summary>
    /// The fragment on top of the screen (a tabs screen passes presses on to its current tab).
    /// </summary>
    protected AndroidX.Fragment.App.Fragment? TopFragment => SupportFragmentManager.Fragments.LastOrDefault(f => !f.IsHidden);

    protected override void OnCreate(Bundle? savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        SetContentView(_layoutId);

        // The app start shows the first view model once the layout is there; a restored activity passes its saved
        // state, and its fragments come back with it.
        if (Mvx.IoCProvider!.TryResolve(out IMvxAppStart appStart))
            _ = appStart.StartAsync(savedInstanceState);
    }

    /// <summary>
    /// The fragment on top may handle the press itself; else back goes its usual way.
    /// </summary>
    public override void OnBackPressed()
    {
        if (TopFragment is IBaseFragment fragment && fragment.OnBackPressed())
            return;

        base.OnBackPressed();
    }
}
