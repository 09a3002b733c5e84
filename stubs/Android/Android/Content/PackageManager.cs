// Stand-in for Android's package manager, content resolver and secure settings (Mono.Android): the one app installed is the one running (its launcher activities are those marked MainLauncher, its version its assembly's); other apps take every view intent that has a uri.
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace Android.Content
{
    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public ComponentName(Context pkg, string cls) : this(pkg.PackageName!, cls)
        {
        }

        public string PackageName { get; }

        public string ClassName { get; }
    }

    public class ContentResolver : Java.Lang.Object
    {
        internal static ContentResolver Instance { get; } = new ContentResolver();
    }

    public partial class Intent
    {
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";

        public List<string> Categories { get; } = new();

        public string? Package { get; private set; }

        public Intent AddCategory(string category)
        {
            Categories.Add(category);
            return this;
        }

        public Intent SetPackage(string? packageName)
        {
            Package = packageName;
            return this;
        }

        public ComponentName? ResolveActivity(PM.PackageManager pm) => pm.Resolve(this).FirstOrDefault();
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum PackageInfoFlags
    {
        MatchDisabledComponents = 0x200,
    }

    public enum ComponentEnabledState
    {
        Default = 0,
        Enabled = 1,
        Disabled = 2,
    }

    [Flags]
    public enum ComponentEnableOption
    {
        DontKillApp = 1,
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string? PackageName { get; internal set; }

        public string? VersionName { get; internal set; }
    }

    public class ActivityInfo : Java.Lang.Object
    {
        public string? Name { get; internal set; }
    }

    public class ResolveInfo : Java.Lang.Object
    {
        public ActivityInfo? ActivityInfo { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        internal static PackageManager Instance { get; } = new PackageManager();

        readonly Dictionary<string, ComponentEnabledState> _states = new();

        // The app's launcher activities, by the Java name the manifest gives them (package-style namespace).
        static IEnumerable<Type> LauncherActivities => AppDomain.CurrentDomain.GetAssemblies()
            .Where(a => !a.IsDynamic)
            .SelectMany(a => a.GetTypes())
            .Where(t => t.GetCustomAttribute<App.ActivityAttribute>() is { MainLauncher: true });

        static string JavaName(Type type) => $"{type.Namespace?.ToLowerInvariant()}.{type.Name}";

        /// <summary>
        /// Any package name gets an answer, whereas Android throws NameNotFoundException for a
        /// package that is not installed. The version is the first MainLauncher activity's assembly
        /// version, cut to three parts, or null when no activity is marked.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => new()
        {
            PackageName = packageName,
            VersionName = LauncherActivities.FirstOrDefault()?.Assembly.GetName().Version?.ToString(3),
        };

        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) => Resolve(intent)
            .Where(c => c.PackageName == "android" || flags.HasFlag(PackageInfoFlags.MatchDisabledComponents) || GetComponentEnabledSetting(c) != ComponentEnabledState.Disabled)
            .Select(c => new ResolveInfo { ActivityInfo = new ActivityInfo { Name = c.ClassName } })
            .ToList();

        public void SetComponentEnabledSetting(ComponentName componentName, ComponentEnabledState newState, ComponentEnableOption flags)
        {
            // States are kept by class name alone, so components of different packages with the
            // same class name share one state. Android keys by the full component.
            lock (_states)
                _states[componentName.ClassName] = newState;
        }

        public ComponentEnabledState GetComponentEnabledSetting(ComponentName componentName)
        {
            lock (_states)
                return _states.GetValueOrDefault(componentName.ClassName);
        }

        internal IEnumerable<ComponentName> Resolve(Intent intent)
        {
            var context = App.Application.Context;
            if (intent.Action == Intent.ActionMain && intent.Categories.Contains(Intent.CategoryLauncher) && (intent.Package == null || intent.Package == context.PackageName))
                return LauncherActivities.Select(t => new ComponentName(context, JavaName(t))).ToList();
            if (intent.Action == Intent.ActionView && !string.IsNullOrEmpty(intent.Data?.ToString()) && intent.Package == null)
                return [new ComponentName("android", "com.android.internal.app.ResolverActivity")];
            return [];
        }
    }
}

namespace Android.Provider
{
    public static partial class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            // The device's id: 16 hex digits, the same on every run on this machine for this user.
            public static string? GetString(Content.ContentResolver? resolver, string? name)
                => name == AndroidId
                    ? Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes($"{Environment.MachineName}/{Environment.UserName}")))[..16]
                    : null;
        }
    }
}
