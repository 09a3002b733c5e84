using Android.Content;
using Talvotor.Core.Services;

namespace Talvotor.Android.Services;

/// <summary>
/// Opens a link (tel:, mailto:, https:, whatsapp:...) in the app that views it.
/// </summary>
public class Launcher : ILauncher
{
    public bool CanLaunchUrl(string url)
    {
        Context context = global::Android.App.Application.Context;
        return !string.IsNullOrWhiteSpace(url) && CreateIntent(url).ResolveActivity(context.PackageManager!) != null;
    }

    public void LaunchUrl(string url)
    {
        global::Android.App.Application.Context.StartActivity(CreateIntent(url));
    }

    /// <summary>
    /// NewTask is needed because this starts from the application context, not from an activity.
    /// </summary>
    private static Intent CreateIntent(string url) =>
        new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(url)).AddFlags(ActivityFlags.NewTask);
}
