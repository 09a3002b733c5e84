// Stand-in for MvvmCross (not served here): builds view models through the IoC container and runs their navigation lifecycle.
using Microsoft.Extensions.Logging;
using MvvmCross.Exceptions;
using MvvmCross.IoC;
using MvvmCross.Logging;

namespace MvvmCross.ViewModels
{
    public interface IMvxViewModelLoader
    {
        /// <summary>
        /// Gives the request's instance if it has one; else builds the view model, calls Prepare() and starts Initialize().
        /// </summary>
        IMvxViewModel LoadViewModel(MvxViewModelRequest request);

        /// <summary>
        /// Builds the view model, calls Prepare(), then Prepare(param) of its IMvxViewModel&lt;TParameter&gt;,
        /// then starts Initialize().
        /// </summary>
        IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param);
    }

    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        private readonly IMvxIoCProvider _iocProvider;

        public MvxViewModelLoader(IMvxIoCProvider iocProvider)
        {
            _iocProvider = iocProvider;
        }

        public IMvxViewModel LoadViewModel(MvxViewModelRequest request)
        {
            if (request is MvxViewModelInstanceRequest instanceRequest)
                return instanceRequest.ViewModelInstance;

            var viewModel = Construct(request.ViewModelType);
            viewModel.Prepare();
            StartInitialize(viewModel);
            return viewModel;
        }

        public IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param)
        {
            var viewModel = Construct(request.ViewModelType);
            if (viewModel is not IMvxViewModel<TParameter> withParameter)
                throw new MvxException($"{request.ViewModelType.FullName} does not take a {typeof(TParameter).FullName} parameter");
            viewModel.Prepare();
            withParameter.Prepare(param);
            StartInitialize(viewModel);
            return viewModel;
        }

        private IMvxViewModel Construct(Type viewModelType)
        {
            if (_iocProvider.IoCConstruct(viewModelType) is not IMvxViewModel viewModel)
                throw new MvxException($"{viewModelType.FullName} is not a view model");
            return viewModel;
        }

        /// <summary>
        /// The view is shown while Initialize runs on; a failure is logged.
        /// </summary>
        private static void StartInitialize(IMvxViewModel viewModel)
        {
            viewModel.Initialize().ContinueWith(
                task => MvxLogHost.Default?.LogError(task.Exception, "Initialize of {ViewModel} failed", viewModel.GetType().Name),
                TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
