// Stand-in for MvvmCross (not served here): a collection-changed subscription that does not keep its subscriber alive.
using System.Collections.Specialized;
using System.Reflection;

namespace MvvmCross.WeakSubscription
{
    public static class MvxWeakSubscriptionExtensions
    {
        /// <summary>
        /// Forwards the source's CollectionChanged to the handler while the handler's target lives;
        /// disposing the result (or losing the target) detaches it from the source.
        /// </summary>
        public static IDisposable WeakSubscribe(this INotifyCollectionChanged source, EventHandler<NotifyCollectionChangedEventArgs> eventHandler) =>
            new CollectionChangedSubscription(source, eventHandler);

        private sealed class CollectionChangedSubscription : IDisposable
        {
            /// <summary>
            /// This stub holds the source strongly, unlike MvvmCross, which keeps a weak reference
            /// to the source as well as to the handler's target.
            /// </summary>
            private readonly INotifyCollectionChanged _source;
            private readonly WeakReference? _target;
            private readonly MethodInfo _method;
            private readonly EventHandler<NotifyCollectionChangedEventArgs>? _staticHandler;
            private bool _subscribed;

            public CollectionChangedSubscription(INotifyCollectionChanged source, EventHandler<NotifyCollectionChangedEventArgs> eventHandler)
            {
                _source = source;
                _method = eventHandler.Method;
                // This stub accepts a static handler and calls it directly, while MvvmCross
                // rejects static methods for weak subscriptions.
                if (eventHandler.Target == null)
                    _staticHandler = eventHandler;
                else
                    _target = new WeakReference(eventHandler.Target);
                _source.CollectionChanged += OnCollectionChanged;
                _subscribed = true;
            }

            private void OnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
            {
                if (_staticHandler != null)
                {
                    _staticHandler(sender, e);
                    return;
                }
                var target = _target!.Target;
                if (target == null)
                {
                    Dispose();
                    return;
                }
                _method.Invoke(target, new[] { sender, e });
            }

            public void Dispose()
            {
                if (!_subscribed)
                    return;
                _source.CollectionChanged -= OnCollectionChanged;
                _subscribed = false;
            }
        }
    }
}
