/*
 * Root fragment that hosts the app's tabs, passing its bottom navigation view and content frame
 * ids to the tabs base class.
 */
using Talvotor.Android.Views.Base.Fragment.Tabs;
using Talvotor.Core.ViewModels;

namespace Talvotor.Android.Views.Main;

public class MainFragment : TabsFragment<MainViewModel>
{
    public MainFragment() : base(
        Resource.Layout.fragment_main,
        navigationViewId: Resource.Id.MainBottomNavigationView,
        tabsFragmentContainerId: Resource.Id.ContentFrameLayout) { }
}
