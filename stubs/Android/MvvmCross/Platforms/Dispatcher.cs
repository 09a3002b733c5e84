// Stand-in for MvvmCross's Android part (not served here): the view dispatcher that runs the presenter's calls and UI work on the main thread.
using Android.OS;
using Microsoft.Extensions.Logging;
using MvvmCross.Logging;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>
    /// On the main thread a call runs at once; from another thread it is posted to the main thread and the task
    /// completes when it has run. With no main thread prepared, it runs on the calling thread.
    /// </summary>
    public class MvxAndroidViewDispatcher : IMvxViewDispatcher
    {
        readonly IMvxViewPresenter _presenter;

        public MvxAndroidViewDispatcher(IMvxViewPresenter presenter) => _presenter = presenter;

        public Task<bool> ShowViewModel(MvxViewModelRequest request) => OnMainThread(() => _presenter.Show(request));

        public Task<bool> Close(IMvxViewModel viewModel) => OnMainThread(() => _presenter.Close(viewModel));

        public Task<bool> ChangePresentation(MvxPresentationHint hint) => OnMainThread(() => _presenter.ChangePresentation(hint));

        public Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true) => OnMainThread(() =>
        {
            try
            {
                action();
            }
            catch (Exception e) when (maskExceptions)
            {
                MvxLogHost.Default?.LogError(e, "Exception masked on the main thread");
            }
            return Task.FromResult(true);
        });

        static Task<bool> OnMainThread(Func<Task<bool>> work)
        {
            if (Looper.MainLooper is not { IsCurrentThread: false } looper)
                return work();
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            new Handler(looper).Post(async () =>
            {
                try
                {
                    done.SetResult(await work());
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task;
        }
    }
}
