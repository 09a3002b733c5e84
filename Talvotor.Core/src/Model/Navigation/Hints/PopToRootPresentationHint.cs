/*
 * Presentation hint that pops to the root for a given view model; CloseAllTabs is false unless an
 * object initializer sets it.
 */
using MvvmCross.ViewModels;

namespace Talvotor.Core.Model.Navigation.Hints;

public class PopToRootPresentationHint : MvxPresentationHint
{
    public PopToRootPresentationHint(IMvxViewModel viewModel, bool animated = false)
    {
        ViewModel = viewModel;
        Animated = animated;
    }

    public IMvxViewModel ViewModel { get; init; }
    public bool Animated { get; init; }
    public bool CloseAllTabs { get; init; }
}
