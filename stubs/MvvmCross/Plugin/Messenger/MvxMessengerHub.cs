// Stand-in for MvvmCross (not served here): the messenger: subscriptions by message type, held only through their tokens.
namespace MvvmCross.Plugin.Messenger
{
    public class MvxMessengerHub : IMvxMessenger
    {
        private readonly object _lock = new();
        private readonly Dictionary<Type, List<WeakReference<MvxSubscriptionToken>>> _subscriptions = new();
        private readonly Dictionary<Type, MvxMessage> _stickyMessages = new();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
        {
            MvxSubscriptionToken token = null!;
            token = new MvxSubscriptionToken(() => Remove(typeof(TMessage), token), message => deliveryAction((TMessage)message));
            MvxMessage? sticky;
            lock (_lock)
            {
                if (!_subscriptions.TryGetValue(typeof(TMessage), out var tokens))
                    _subscriptions[typeof(TMessage)] = tokens = new List<WeakReference<MvxSubscriptionToken>>();
                tokens.Add(new WeakReference<MvxSubscriptionToken>(token));
                _stickyMessages.TryGetValue(typeof(TMessage), out sticky);
            }
            if (sticky != null)
                deliveryAction((TMessage)sticky);
            return token;
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage =>
            subscriptionToken.Dispose();

        /// <summary>
        /// MvvmCross's Publish has no isSticky parameter; replaying the last message on Subscribe
        /// happens only in this stub.
        /// </summary>
        public void Publish<TMessage>(TMessage message, bool isSticky = false) where TMessage : MvxMessage
        {
            var messageType = message.GetType();
            var actions = new List<Action<MvxMessage>>();
            lock (_lock)
            {
                if (isSticky)
                    _stickyMessages[messageType] = message;
                if (_subscriptions.TryGetValue(messageType, out var tokens))
                {
                    // Subscriptions whose token was collected are dropped here.
                    tokens.RemoveAll(reference => !reference.TryGetTarget(out _));
                    foreach (var reference in tokens)
                        if (reference.TryGetTarget(out var token))
                            actions.Add(token.DeliveryAction);
                }
            }
            foreach (var action in actions)
                action(message);
        }

        private void Remove(Type messageType, MvxSubscriptionToken token)
        {
            lock (_lock)
            {
                if (_subscriptions.TryGetValue(messageType, out var tokens))
                    tokens.RemoveAll(reference => !reference.TryGetTarget(out var held) || ReferenceEquals(held, token));
            }
        }
    }
}
