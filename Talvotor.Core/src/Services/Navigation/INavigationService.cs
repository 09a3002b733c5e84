/*
 * Extends MvvmCross navigation with calls that open a screen and pass its result back to the
 * screen that opened it. The opener implements IResultAwaitingViewModel and the opened screen
 * IResultSettingViewModel, both for the same TResult.
 */
using Talvotor.Core.ViewModels.Base.ResultAwaiting;
using Talvotor.Core.ViewModels.Base.ResultSetting;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Talvotor.Core.Services.Navigation
{
    /// <summary>
    /// MvvmCross navigation plus result passing between view models.
    /// </summary>
    public interface INavigationService : IMvxNavigationService
    {
        Task NavigateSubscribingToResult<TViewModel, TResult>(IResultAwaitingViewModel<TResult> fromViewModel)
            where TViewModel : IResultSettingViewModel<TResult>;

        /// <summary>
        /// The parameter must be non-null, and the target must also accept it as its MvvmCross
        /// parameter.
        /// </summary>
        Task NavigateSubscribingToResult<TViewModel, TParameter, TResult>(IResultAwaitingViewModel<TResult> fromViewModel, TParameter parameter)
            where TParameter : notnull
            where TViewModel : IResultSettingViewModel<TResult>, IMvxViewModel<TParameter>;

        Task CloseSettingResult<TViewModel, TResult>(TViewModel viewModel, TResult result)
            where TViewModel : IResultSettingViewModel<TResult>;
    }
}
