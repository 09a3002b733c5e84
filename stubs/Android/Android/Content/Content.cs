// Stand-in for Android.Content (Mono.Android): contexts, intents and broadcast receivers of a single-app host with no other apps (so no broadcast ever comes).
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        public const string VibratorService = "vibrator";
        public const string VibratorManagerService = "vibrator_manager";
        public const string InputMethodService = "input_method";

        protected Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual Resources? Resources { get; } = new Resources();

        public virtual Resources.Theme? Theme { get; } = new Resources.Theme();

        /// <summary>
        /// A fixed name, whatever the app.
        /// </summary>
        public virtual string? PackageName => "talvotor.android";

        public virtual PM.PackageManager? PackageManager => PM.PackageManager.Instance;

        public virtual ContentResolver? ContentResolver => Content.ContentResolver.Instance;

        // Intents sent to other apps (browser, store, share sheet, settings), in order, for the host to read.
        public static List<Intent> StartedIntents { get; } = new();

        /// <summary>
        /// The intent is only recorded. Android's startActivity throws ActivityNotFoundException
        /// when no activity handles the intent, which never happens here.
        /// </summary>
        public virtual void StartActivity(Intent intent) => StartedIntents.Add(intent);

        public virtual Java.Lang.Object? GetSystemService(string name) => name switch
        {
            NotificationService => App.NotificationManager.Instance,
            VibratorService => OS.Vibrator.Instance,
            VibratorManagerService => new OS.VibratorManager(),
            InputMethodService => new Views.InputMethods.InputMethodManager(),
            _ => null,
        };

        // The host grants what the app asks.
        public virtual Permission CheckSelfPermission(string permission) => Permission.Granted;

        // No receiver is ever registered here (see ContextCompat.RegisterReceiver).
        public void UnregisterReceiver(BroadcastReceiver? receiver)
        {
        }
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper()
        {
        }

        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000,
        MultipleTask = 0x08000000,
        NewTask = 0x10000000,
        NewDocument = 0x00080000,
    }

    public partial class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraIntent = "android.intent.extra.INTENT";

        readonly Dictionary<string, object?> _extras = new();

        public Intent()
        {
        }

        public Intent(string? action) => Action = action;

        public Intent(string? action, Net.Uri? uri) : this(action) => Data = uri;

        public string? Action { get; private set; }

        public Net.Uri? Data { get; private set; }

        public string? Type { get; private set; }

        public ActivityFlags Flags { get; private set; }

        public Intent SetAction(string? action)
        {
            Action = action;
            return this;
        }

        public Intent SetData(Net.Uri? data)
        {
            Data = data;
            return this;
        }

        public Intent SetType(string? type)
        {
            Type = type;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string? value)
        {
            _extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, Java.Lang.Object? value)
        {
            _extras[name] = value;
            return this;
        }

        public bool HasExtra(string name) => _extras.ContainsKey(name);

        public string? GetStringExtra(string name) => _extras.GetValueOrDefault(name) as string;

        internal Java.Lang.Object? GetExtra(string name) => _extras.GetValueOrDefault(name) as Java.Lang.Object;

        public static Intent CreateChooser(Intent target, string? title)
            => new Intent(ActionChooser).PutExtra(ExtraIntent, target).PutExtra("android.intent.extra.TITLE", title);

        public override string ToString() => $"Intent {{ act={Action} dat={Data} }}";
    }

    public class IntentFilter : Java.Lang.Object
    {
        /// <summary>
        /// The action is ignored. Android's filter stores it and matches intents against it.
        /// </summary>
        public IntentFilter(string action)
        {
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context? context, Intent? intent);
    }

    public interface IDialogInterface : IJavaObject
    {
        void Dismiss();
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) => Which = which;

        public int Which { get; }
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException(string? message) : base(message)
        {
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        /// <summary>
        /// Only Granted exists. Android also defines Denied, which this stub cannot return.
        /// </summary>
        Granted = 0,
    }

    [Flags]
    public enum ConfigChanges
    {
        Locale = 0x4,
        Orientation = 0x80,
        ScreenSize = 0x400,
        UiMode = 0x200,
    }

    public enum LaunchMode
    {
        SingleTop = 1,
    }
}
