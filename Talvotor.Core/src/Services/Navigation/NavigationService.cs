/*
 * Extends the MvvmCross navigation service so view models can pass a result back. Before a target
 * opens, the calling view model subscribes to its result. When the target closes, it stores the
 * result first and then closes. The caller must use a NavigateSubscribingToResult overload and the
 * target must close through CloseSettingResult for the result to arrive.
 */
using System.Threading.Tasks;
using Talvotor.Core.ViewModels.Base.ResultAwaiting;
using Talvotor.Core.ViewModels.Base.ResultSetting;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace Talvotor.Core.Services.Navigation
{
    public class NavigationService : MvxNavigationService, INavigationService
    {
        public NavigationService(IMvxViewModelLoader viewModelLoader, IMvxViewDispatcher viewDispatcher, IMvxIoCProvider iocProvider) : base(viewModelLoader, viewDispatcher, iocProvider)
        {
        }

        public async Task NavigateSubscribingToResult<TViewModel, TResult>(IResultAwaitingViewModel<TResult> fromViewModel) 
            where TViewModel : IResultSettingViewModel<TResult>
        {
            // Subscribing before Navigate is awaited means the subscription already exists by the
            // time the target can set a result.
            fromViewModel.SubscribeToResult();
            await Navigate<TViewModel>();
        }
        
        public async Task NavigateSubscribingToResult<TViewModel, TParameter, TResult>(IResultAwaitingViewModel<TResult> fromViewModel, TParameter parameter) 
            where TParameter : notnull
            where TViewModel : IResultSettingViewModel<TResult>, IMvxViewModel<TParameter>
        {
            fromViewModel.SubscribeToResult();
            // Follows the same order as the parameterless overload; the parameter is handed to the
            // target view model through MvvmCross navigation.
            await Navigate<TViewModel, TParameter>(parameter);
        }

        public async Task CloseSettingResult<TViewModel, TResult>(TViewModel viewModel, TResult result) 
            where TViewModel : IResultSettingViewModel<TResult>
        {
            // The result is stored before Close is awaited, so it is already set when the view
            // model is closed.
            viewModel.SetResult(result);
            await Close(viewModel);
        }
    }
}
