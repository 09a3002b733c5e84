// Stand-in for AndroidX Core (Xamarin.AndroidX.Core, .Core.SplashScreen): compat helpers over the platform stand-in; the window has no system bars, so insets are zero.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Java.Util.Concurrent;

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public const int ReceiverExported = 2;

        public static int GetColor(Context context, int id) => context.Resources!.GetColor(id, context.Theme).ToArgb();

        public static Permission CheckSelfPermission(Context context, string permission) => context.CheckSelfPermission(permission);

        public static IExecutor GetMainExecutor(Context context) => MainExecutor.Instance;

        // No other app or service sends a broadcast here, so a receiver is never called.
        public static Intent? RegisterReceiver(Context context, BroadcastReceiver? receiver, IntentFilter filter, string? broadcastPermission, global::Android.OS.Handler? scheduler, int flags)
            => null;

        // The main thread's executor; no camera here hands it work.
        sealed class MainExecutor : Java.Lang.Object, IExecutor
        {
            public static MainExecutor Instance { get; } = new MainExecutor();
        }
    }

    public static class IntentCompat
    {
        public static Java.Lang.Object? GetParcelableExtra(Intent intent, string name, Java.Lang.Class clazz)
            => intent.GetExtra(name) is { } extra && clazz.Type.IsInstanceOfType(extra) ? extra : null;
    }
}

namespace AndroidX.Core.Graphics
{
    public sealed class Insets : Java.Lang.Object
    {
        public static readonly Insets None = new Insets(0, 0, 0, 0);

        Insets(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; }
        public int Top { get; }
        public int Right { get; }
        public int Bottom { get; }
    }
}

namespace AndroidX.Core.View
{
    public interface IOnApplyWindowInsetsListener : IJavaObject
    {
        WindowInsetsCompat OnApplyWindowInsets(global::Android.Views.View v, WindowInsetsCompat insets);
    }

    public class WindowInsetsCompat : Java.Lang.Object
    {
        internal static WindowInsetsCompat Empty { get; } = new WindowInsetsCompat();

        public Graphics.Insets GetInsets(int typeMask) => Graphics.Insets.None;

        public static class Type
        {
            public static int SystemBars() => 7;
        }
    }

    public static class ViewCompat
    {
        public static void SetOnApplyWindowInsetsListener(global::Android.Views.View view, IOnApplyWindowInsetsListener? listener)
            => listener?.OnApplyWindowInsets(view, WindowInsetsCompat.Empty);
    }

    public sealed class WindowInsetsControllerCompat : Java.Lang.Object
    {
        public bool AppearanceLightStatusBars { get; set; }
    }

    public static class WindowCompat
    {
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Window, WindowInsetsControllerCompat> _controllers = new();

        public static WindowInsetsControllerCompat GetInsetsController(Window window, global::Android.Views.View view) => _controllers.GetOrCreateValue(window);
    }
}

namespace AndroidX.Core.SplashScreen
{
    public sealed class SplashScreen : Java.Lang.Object
    {
        /// <summary>
        /// Returns a new object and changes nothing here; Android's version also applies the splash
        /// screen theme to the activity.
        /// </summary>
        public static SplashScreen InstallSplashScreen(global::Android.App.Activity activity) => new SplashScreen();
    }
}
