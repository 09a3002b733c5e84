/*
 * Base for fragments the presenter shows as modal screens. Each constructor hands its layout, its
 * menu or its presentation hint on to BaseFragment, and every request gets a modal presentation
 * attribute.
 */
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using Talvotor.Android.Presenter;
using Talvotor.Android.Presenter.Attributes;

namespace Talvotor.Android.Views.Base.Fragment;

/// <summary>
/// A full-screen screen over everything else, tabs included.
/// </summary>
public abstract class BaseModalFragment<TViewModel> : BaseFragment<TViewModel>
    where TViewModel : class, IMvxViewModel
{
    protected BaseModalFragment(int layoutId) : base(layoutId)
    {
    }

    protected BaseModalFragment(int layoutId, int menuId) : base(layoutId, menuId)
    {
    }

    protected BaseModalFragment(int layoutId, PresentationHint hint) : base(layoutId, hint)
    {
    }

    /// <summary>
    /// A new attribute is made for each request, whatever the request holds.
    /// </summary>
    public override MvxBasePresentationAttribute? PresentationAttribute(MvxViewModelRequest request)
        => new ModalFragmentPresentationAttribute();
}
