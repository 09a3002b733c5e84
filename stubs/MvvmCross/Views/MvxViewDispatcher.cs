// Stand-in for MvvmCross (not served here): a dispatcher with no UI thread: it runs actions at once and calls the presenter.
using Microsoft.Extensions.Logging;
using MvvmCross.Logging;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Views
{
    public class MvxViewDispatcher : IMvxViewDispatcher
    {
        public MvxViewDispatcher(IMvxViewPresenter presenter)
        {
            Presenter = presenter;
        }

        protected IMvxViewPresenter Presenter { get; }

        public Task<bool> ShowViewModel(MvxViewModelRequest request) => Presenter.Show(request);

        public Task<bool> Close(IMvxViewModel viewModel) => Presenter.Close(viewModel);

        public Task<bool> ChangePresentation(MvxPresentationHint hint) => Presenter.ChangePresentation(hint);

        /// <summary>
        /// Runs the action on the calling thread; with maskExceptions its exception is logged, else thrown.
        /// </summary>
        public virtual Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            try
            {
                action();
            }
            catch (Exception e) when (maskExceptions)
            {
                MvxLogHost.Default?.LogError(e, "Exception masked on the main thread");
            }
            return Task.CompletedTask;
        }
    }
}
