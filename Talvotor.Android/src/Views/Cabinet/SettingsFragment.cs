/*
 * Shows the settings screen in a tab as a pushed fragment, with its layout and no presentation
 * hint.
 */
using Talvotor.Android.Presenter;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Cabinet;

namespace Talvotor.Android.Views.Cabinet;

public class SettingsFragment : BaseTabPushFragment<SettingsViewModel>
{
    public SettingsFragment() : base(Resource.Layout.fragment_settings, PresentationHint.None)
    {
    }
}
