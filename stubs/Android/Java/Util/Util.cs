// Stand-in for java.util and java.util.concurrent (Mono.Android).
namespace Java.Util
{
    /// <summary>
    /// An ArrayList that stays empty, a UTC clock, and executor interfaces.
    /// </summary>
    public class ArrayList : Java.Lang.Object
    {
        readonly List<Java.Lang.Object?> _items = new();

        public bool IsEmpty => _items.Count == 0;

        public Java.Lang.Object?[] ToArray() => _items.ToArray();
    }

    public class Calendar : Java.Lang.Object
    {
        public static Calendar Instance => new Calendar { TimeInMillis = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };

        public long TimeInMillis { get; set; }
    }
}

namespace Java.Util.Concurrent
{
    public interface IExecutor : Android.Runtime.IJavaObject
    {
    }

    public interface IExecutorService : IExecutor
    {
        bool IsShutdown { get; }

        void Shutdown();
    }
}
