// Stand-in for MvvmCross (not served here): navigation that builds and prepares the view model, then hands it to the view dispatcher.
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Navigation
{
    /// <summary>
    /// Unlike MvvmCross, this stub raises no navigation events such as WillNavigate, DidNavigate,
    /// WillClose or DidClose around navigating, closing or changing presentation.
    /// </summary>
    public class MvxNavigationService : IMvxNavigationService
    {
        public MvxNavigationService(IMvxViewModelLoader viewModelLoader, IMvxViewDispatcher viewDispatcher, IMvxIoCProvider iocProvider)
        {
            // This stub ignores the IoC provider argument, while MvvmCross keeps it.
            ViewModelLoader = viewModelLoader;
            ViewDispatcher = viewDispatcher;
        }

        protected IMvxViewModelLoader ViewModelLoader { get; }
        protected IMvxViewDispatcher ViewDispatcher { get; }

        public Task<bool> Navigate<TViewModel>(IMvxBundle? presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel
        {
            cancellationToken.ThrowIfCancellationRequested();
            var viewModel = ViewModelLoader.LoadViewModel(new MvxViewModelRequest(typeof(TViewModel), presentationBundle));
            return Show(viewModel, presentationBundle);
        }

        public Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle? presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>
            where TParameter : notnull =>
            Navigate(typeof(TViewModel), param, presentationBundle, cancellationToken);

        public Task<bool> Navigate<TParameter>(Type viewModelType, TParameter param, IMvxBundle? presentationBundle = null, CancellationToken cancellationToken = default)
            where TParameter : notnull
        {
            cancellationToken.ThrowIfCancellationRequested();
            var viewModel = ViewModelLoader.LoadViewModel(new MvxViewModelRequest(viewModelType, presentationBundle), param);
            return Show(viewModel, presentationBundle);
        }

        /// <summary>
        /// A concrete view model type can be navigated to.
        /// </summary>
        public Task<bool> CanNavigate(Type viewModelType) =>
            Task.FromResult(typeof(IMvxViewModel).IsAssignableFrom(viewModelType) && !viewModelType.IsAbstract);

        public Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return ViewDispatcher.Close(viewModel);
        }

        public Task<bool> ChangePresentation(MvxPresentationHint hint, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return ViewDispatcher.ChangePresentation(hint);
        }

        private Task<bool> Show(IMvxViewModel viewModel, IMvxBundle? presentationBundle) =>
            ViewDispatcher.ShowViewModel(new MvxViewModelInstanceRequest(viewModel, presentationBundle));
    }
}
