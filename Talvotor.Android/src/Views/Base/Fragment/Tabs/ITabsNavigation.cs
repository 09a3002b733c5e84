namespace Talvotor.Android.Views.Base.Fragment.Tabs;

/// <summary>
/// What the presenter puts into a tabs screen and takes out of it.
/// </summary>
public interface ITabsNavigation : ITabsFragment
{
    void AddTab(AndroidX.Fragment.App.Fragment fragment, string title, int iconRes);

    int TabOf(Type viewType);

    void PushFragment(AndroidX.Fragment.App.Fragment fragment);

    bool CloseFragment(AndroidX.Fragment.App.Fragment fragment);
}
