using Talvotor.Core.Messages.Navigation;
using Talvotor.Core.ViewModels.Base.ResultSetting;
using MvvmCross;
using MvvmCross.Plugin.Messenger;

namespace Talvotor.Core.ViewModels.Base.ResultAwaiting
{
    /// <summary>
    /// A screen waiting for a TResult from a screen it opened; results arrive through the messenger.
    /// </summary>
    public interface IResultAwaitingViewModel<TResult>
    {
        MvxSubscriptionToken? ResultAwaitingToken { get; set; }

        bool ResultSet(IResultSettingViewModel<TResult> sender, TResult result);

        /// <summary>
        /// Replaces any earlier subscription; a result that ResultSet reports handled (true) ends it.
        /// </summary>
        public void SubscribeToResult()
        {
            UnsubscribeToResult();
            ResultAwaitingToken = Mvx.IoCProvider.Resolve<IMvxMessenger>()
                .Subscribe<NavigationResultMessage<TResult>>(message =>
                {
                    if (ResultSet(message.Sender, message.Result))
                        UnsubscribeToResult();
                });
        }

        public void UnsubscribeToResult()
        {
            ResultAwaitingToken?.Dispose();
            ResultAwaitingToken = null;
        }
    }
}
