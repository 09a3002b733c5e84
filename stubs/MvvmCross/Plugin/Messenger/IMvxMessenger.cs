// Stand-in for MvvmCross (not served here): publish/subscribe of messages between view models and services.
namespace MvvmCross.Plugin.Messenger
{
    public interface IMvxMessenger
    {
        /// <summary>
        /// Delivers every later TMessage (and the last sticky one at once) on the publisher's thread while the
        /// returned token is kept and not disposed.
        /// </summary>
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage;

        void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage;

        /// <summary>
        /// A sticky message is also kept (the last one of its type) for those who subscribe later.
        /// </summary>
        void Publish<TMessage>(TMessage message, bool isSticky = false) where TMessage : MvxMessage;
    }
}
