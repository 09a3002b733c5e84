using Android.Content;
using Android.Content.PM;
using Talvotor.Core.Model.Settings;
using Talvotor.Core.Services;

namespace Talvotor.Android.Services;

public class SystemService : ISystemService
{
    /// <summary>
    /// An icon version is the launcher alias of the main activity whose name ends in this and the version.
    /// </summary>
    private const string IconAliasSuffix = "Icon";

    /// <summary>
    /// The alias of the version is enabled and the app's other launcher entries disabled; with no alias for the
    /// version the icon stays.
    /// </summary>
    public void UpdateAppIcon(int iconVersion)
    {
        Context context = global::Android.App.Application.Context;
        var packageManager = context.PackageManager!;
        var launcher = new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher).SetPackage(context.PackageName);
        var entries = packageManager.QueryIntentActivities(launcher, PackageInfoFlags.MatchDisabledComponents)
            .Select(info => info.ActivityInfo!.Name!)
            .ToList();
        var icon = entries.FirstOrDefault(name => name.EndsWith(IconAliasSuffix + iconVersion));
        if (icon == null)
            return;

        foreach (var name in entries)
        {
            packageManager.SetComponentEnabledSetting(new ComponentName(context, name),
                name == icon ? ComponentEnabledState.Enabled : ComponentEnabledState.Disabled,
                ComponentEnableOption.DontKillApp);
        }
    }

    /// <summary>
    /// True when the store's Android version is newer than the installed one; a version that does not parse
    /// counts as no update.
    /// </summary>
    public bool CheckUpdateAppData(AppSettingsData appSettingsData)
    {
        Context context = global::Android.App.Application.Context;
        var installed = context.PackageManager!.GetPackageInfo(context.PackageName!, 0).VersionName;
        return Version.TryParse(appSettingsData.AndroidVersion, out var store)
               && Version.TryParse(installed, out var current)
               && store > current;
    }
}
