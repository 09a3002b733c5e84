// Stand-in for MAUI Essentials' MainThread: there is no UI loop here, so the call runs on the caller's thread.
namespace Microsoft.Maui.ApplicationModel
{
    public static class MainThread
    {
        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask) => funcTask();
    }
}
