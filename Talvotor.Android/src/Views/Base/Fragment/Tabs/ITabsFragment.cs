/*
 * Contract for a tabbed fragment: reads and switches the current tab, exposes that tab's fragment,
 * and closes inner fragments.
 */
using AndroidX.Fragment.App;

namespace Talvotor.Android.Views.Base.Fragment.Tabs;

public interface ITabsFragment
{
    int CurrentTab { get; }

    void MoveToTab(int tab, bool animated = false);
    AndroidX.Fragment.App.Fragment? CurrentTabFragment { get; }
    void CloseInnerFragments(int tab = -1, bool animated = true);
}
