// Stand-in for MvvmCross (not served here): the presenter a platform implements to show, close and rearrange views.
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters
{
    public interface IMvxViewPresenter
    {
        /// <summary>
        /// Shows the view of the request's view model; navigation passes an MvxViewModelInstanceRequest
        /// carrying the view model it built and prepared.
        /// </summary>
        Task<bool> Show(MvxViewModelRequest request);

        /// <summary>
        /// Closes the view that shows this view model.
        /// </summary>
        Task<bool> Close(IMvxViewModel viewModel);

        /// <summary>
        /// Handles a hint (a project subclass of MvxPresentationHint); false when it is not handled.
        /// </summary>
        Task<bool> ChangePresentation(MvxPresentationHint hint);
    }
}
