/*
 * Base for view models that wait for a result from another view model. Prepare subscribes through
 * the interface's SubscribeToResult, and ViewDestroy unsubscribes when the view is finishing. The
 * subscription token is kept in the explicitly implemented ResultAwaitingToken. Derived classes
 * handle each incoming result in ResultSet.
 */
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Talvotor.Core.Messages.Navigation;
using Talvotor.Core.ViewModels.Base.ResultSetting;

namespace Talvotor.Core.ViewModels.Base.ResultAwaiting
{
    public abstract class ResultAwaitingViewModel<TResult> : BaseViewModel, IResultAwaitingViewModel<TResult>
    {
        MvxSubscriptionToken? IResultAwaitingViewModel<TResult>.ResultAwaitingToken { get; set; }

        public ResultAwaitingViewModel() : base()
        {

        }
        public override void Prepare()
        {
            base.Prepare();
            (this as IResultAwaitingViewModel<TResult>).SubscribeToResult();
        }
        public override void ViewDestroy(bool viewFinishing = true)
        {
            // The subscription is released only when the view is finishing; a view destroyed
            // without finishing stays subscribed.
            if (viewFinishing)
            {
                (this as IResultAwaitingViewModel<TResult>).UnsubscribeToResult();
            }
            base.ViewDestroy(viewFinishing);
        }
        public abstract bool ResultSet(IResultSettingViewModel<TResult> sender, TResult result);
    }
    public abstract class ResultAwaitingViewModel<TParameter, TResult> : ResultAwaitingViewModel<TResult>, IMvxViewModel<TParameter>
    {
        public abstract void Prepare(TParameter parameter);
    }
}
