/*
 * SetResult publishes a NavigationResultMessage carrying this view model and the result through
 * the MvvmCross messenger. If the IoC provider or the messenger resolves to null, the
 * null-conditional calls skip publishing without an error.
 */
using Talvotor.Core.Messages.Navigation;
using MvvmCross;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Base.ResultSetting
{
    public interface IResultSettingViewModel<TResult> : IMvxViewModel
    {
        public void SetResult(TResult result) =>
            Mvx.IoCProvider?.Resolve<MvvmCross.Plugin.Messenger.IMvxMessenger>()?
              .Publish(new NavigationResultMessage<TResult>(this, result), false);
    }
}
