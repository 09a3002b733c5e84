// Stand-in for MvvmCross (not served here): the token of a messenger subscription; disposing it unsubscribes.
namespace MvvmCross.Plugin.Messenger
{
    public sealed class MvxSubscriptionToken : IDisposable
    {
        private Action? _unsubscribe;

        internal MvxSubscriptionToken(Action unsubscribe, Action<MvxMessage> deliveryAction)
        {
            _unsubscribe = unsubscribe;
            DeliveryAction = deliveryAction;
        }

        /// <summary>
        /// The messenger holds its subscriptions weakly: the token keeps the delivery action alive.
        /// </summary>
        internal Action<MvxMessage> DeliveryAction { get; }

        public void Dispose()
        {
            Interlocked.Exchange(ref _unsubscribe, null)?.Invoke();
        }
    }
}
