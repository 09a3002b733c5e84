// Stand-in for Android.App activities and the application (Mono.Android): the host calls the Perform* methods, which run the lifecycle methods in Android's order; content views come from the layout inflater.
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        static Application? _context;

        public Application()
        {
            _context = this;
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            _context = this;
        }

        // The running application; a plain one when the host has made none.
        public static Context Context => _context ??= new Application();

        public virtual void OnCreate()
        {
        }
    }

    public class Activity : ContextWrapper
    {
        Window? _window;
        LayoutInflater? _layoutInflater;

        public Intent? Intent { get; set; } = new Intent(Content.Intent.ActionMain);

        public Window? Window => _window ??= new Window(this);

        public LayoutInflater LayoutInflater => _layoutInflater ??= LayoutInflater.From(this);

        public bool IsFinishing { get; private set; }

        // The frame that holds the content view (android.R.id.content).
        public FrameLayout ContentFrame => (FrameLayout)Window!.DecorView;

        public virtual void SetContentView(int layoutResID)
        {
            ContentFrame.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, ContentFrame, true);
        }

        public virtual void SetContentView(View? view)
        {
            ContentFrame.RemoveAllViews();
            if (view != null)
                ContentFrame.AddView(view);
        }

        public T? FindViewById<T>(int id) where T : View => ContentFrame.FindViewById<T>(id);

        public View? FindViewById(int id) => ContentFrame.FindViewById(id);

        // At once on the main thread, else posted to it.
        public void RunOnUiThread(Action action) => OS.Looper.RunOnMain(action);

        /// <summary>
        /// Only the flag is set. Android goes on to pause, stop and destroy the activity, but here
        /// no lifecycle method runs.
        /// </summary>
        public virtual void Finish() => IsFinishing = true;

        // The host grants what the app asks, and answers at once.
        public void RequestPermissions(string[] permissions, int requestCode)
            => OnRequestPermissionsResult(requestCode, permissions, permissions.Select(CheckSelfPermission).ToArray());

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        protected virtual void OnCreate(Bundle? savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent? intent)
        {
        }

        public virtual void OnBackPressed() => Finish();

        #region The host's calls

        /// <summary>
        /// Nothing checks that an override calls its base method. Android throws
        /// SuperNotCalledException when onCreate and the other lifecycle methods skip super.
        /// </summary>
        public void PerformCreate(Bundle? savedInstanceState) => OnCreate(savedInstanceState);

        public void PerformStart() => OnStart();

        public void PerformResume() => OnResume();

        public void PerformPause() => OnPause();

        public void PerformStop() => OnStop();

        public void PerformDestroy() => OnDestroy();

        #endregion
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string? Label { get; set; }
        public bool MainLauncher { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public enum NotificationImportance
    {
        Default = 3,
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string? name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string? Name { get; }
        public NotificationImportance Importance { get; }
        public string? Description { get; set; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        internal static NotificationManager Instance { get; } = new NotificationManager();

        public List<NotificationChannel> NotificationChannels { get; } = new();

        /// <summary>
        /// A channel with an existing id is replaced whole. Android keeps the existing channel and
        /// updates only some of its fields, such as the name and description.
        /// </summary>
        public void CreateNotificationChannel(NotificationChannel channel)
        {
            NotificationChannels.RemoveAll(c => c.Id == channel.Id);
            NotificationChannels.Add(channel);
        }
    }
}
