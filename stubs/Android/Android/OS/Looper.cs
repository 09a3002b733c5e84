// Stand-in for Android.OS.Looper and Handler (Mono.Android): the main thread's message queue; the host makes its thread the main thread and runs the queue, other threads post to it.
using System.Collections.Concurrent;

namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        readonly BlockingCollection<Action> _queue = new();
        readonly Thread _thread = Thread.CurrentThread;
        readonly SynchronizationContext? _previousContext = SynchronizationContext.Current;

        Looper()
        {
        }

        public static Looper? MainLooper { get; private set; }

        public bool IsCurrentThread => _thread == Thread.CurrentThread;

        internal void Post(Action action) => _queue.Add(action);

        // Runs the action at once on the main thread (or when there is none), else posts it there.
        internal static void RunOnMain(Action action)
        {
            if (MainLooper is { IsCurrentThread: false } looper)
                looper.Post(action);
            else
                action();
        }

        #region The host's calls

        /// <summary>
        /// The calling thread becomes the main thread; awaits on it come back to it through the queue.
        /// </summary>
        public static Looper PrepareMainLooper()
        {
            var looper = new Looper();
            MainLooper = looper;
            SynchronizationContext.SetSynchronizationContext(new MainSynchronizationContext(looper));
            return looper;
        }

        /// <summary>
        /// Runs the next message, waiting up to the timeout for one; false when none came. What a message throws
        /// reaches the host, as a crash of the app would.
        /// </summary>
        public bool RunNext(TimeSpan timeout)
        {
            if (!_queue.TryTake(out var action, timeout))
                return false;
            action();
            return true;
        }

        /// <summary>
        /// The thread is the main thread no more.
        /// </summary>
        public void Quit()
        {
            if (MainLooper == this)
                MainLooper = null;
            if (IsCurrentThread)
                SynchronizationContext.SetSynchronizationContext(_previousContext);
        }

        #endregion

        sealed class MainSynchronizationContext(Looper looper) : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object? state) => looper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object? state)
            {
                if (looper.IsCurrentThread)
                {
                    d(state);
                    return;
                }
                using var done = new ManualResetEventSlim();
                looper.Post(() =>
                {
                    try
                    {
                        d(state);
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public class Handler : Java.Lang.Object
    {
        readonly Looper _looper;

        public Handler(Looper looper) => _looper = looper;

        public bool Post(Action action)
        {
            _looper.Post(action);
            return true;
        }
    }
}
