using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using Talvotor.Android.Presenter.Attributes;

namespace Talvotor.Android.Views.Base.Fragment;

/// <summary>
/// A screen that replaces everything shown, such as onboarding or login; there is nothing to go back to.
/// </summary>
public abstract class BaseRootFragment<TViewModel> : BaseFragment<TViewModel>
    where TViewModel : class, IMvxViewModel
{
    protected BaseRootFragment(int layoutId, int menuId = int.MinValue) : base(layoutId, menuId)
    {
    }

    protected override bool SetupNavigation => false;

    public override MvxBasePresentationAttribute? PresentationAttribute(MvxViewModelRequest request)
        => new RootFragmentPresentationAttribute();
}
