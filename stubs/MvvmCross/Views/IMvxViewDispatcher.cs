// Stand-in for MvvmCross (not served here): the dispatcher that runs UI work and hands navigation requests to the presenter.
using MvvmCross.ViewModels;

namespace MvvmCross.Views
{
    public interface IMvxViewDispatcher
    {
        Task<bool> ShowViewModel(MvxViewModelRequest request);
        Task<bool> Close(IMvxViewModel viewModel);
        Task<bool> ChangePresentation(MvxPresentationHint hint);
        Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true);
    }
}
