/*
 * Presentation hint naming the tab to switch to. By default it pops that tab to its root without
 * animation, and all three values are init-only.
 */
using Talvotor.Core.Model.Navigation.Tabs;
using MvvmCross.ViewModels;

namespace Talvotor.Core.Model.Navigation.Hints;

public class MoveToTabPresentationHint : MvxPresentationHint
{
    public MoveToTabPresentationHint(NavigationTab tabToNavigate, bool popToRoot = true, bool animated = false)
    {
        TabToNavigate = tabToNavigate;
        PopToRoot = popToRoot;
        Animated = animated;
    }

    public NavigationTab TabToNavigate { get; init; }
    public bool PopToRoot { get; init; }
    public bool Animated { get; init; }
}
