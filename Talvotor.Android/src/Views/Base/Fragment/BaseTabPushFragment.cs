/*
 * Base for fragments pushed onto the stack of the current tab. Constructors hand the layout, menu
 * id or hint on to BaseFragment, and each request gets a TabPushFragmentPresentationAttribute.
 */
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using Talvotor.Android.Presenter;
using Talvotor.Android.Presenter.Attributes;

namespace Talvotor.Android.Views.Base.Fragment;

/// <summary>
/// A screen pushed inside the current tab.
/// </summary>
public abstract class BaseTabPushFragment<TViewModel> : BaseFragment<TViewModel>
    where TViewModel : class, IMvxViewModel
{
    protected BaseTabPushFragment(int layoutId) : base(layoutId)
    {
    }

    protected BaseTabPushFragment(int layoutId, int menuId) : base(layoutId, menuId)
    {
    }

    protected BaseTabPushFragment(int layoutId, PresentationHint hint) : base(layoutId, hint)
    {
    }

    /// <summary>
    /// The request is not read; the type alone fixes how the screen is presented.
    /// </summary>
    public override MvxBasePresentationAttribute? PresentationAttribute(MvxViewModelRequest request)
        => new TabPushFragmentPresentationAttribute();
}
