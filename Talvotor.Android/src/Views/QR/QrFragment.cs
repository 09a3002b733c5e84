/*
 * Modal QR screen that overrides its presentation to use modal animations.
 */
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.QR;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;

namespace Talvotor.Android.Views.QR;

public class QrFragment() : BaseModalFragment<QrViewModel>(Resource.Layout.fragment_qr, int.MinValue)
{
    /// <summary>
    /// Builds a new attribute on each request, with its own animations for showing, hiding and
    /// returning to the modal.
    /// </summary>
    public override MvxBasePresentationAttribute PresentationAttribute(MvxViewModelRequest request) => new ModalFragmentPresentationAttribute(false)
    {
        EnterAnimation = Resource.Animation.modal_show_enter,
        PopEnterAnimation = Resource.Animation.modal_hide_enter,
        PopExitAnimation = Resource.Animation.modal_transparent_exit,
        ExitAnimation = Resource.Animation.modal_hide_exit
    };
}
