// Stand-in for MAUI Essentials' Android Platform hooks: the activity and permission results need no handling here (permissions read as Granted).
namespace Microsoft.Maui.ApplicationModel
{
    public static class Platform
    {
        // activity: an Android Activity, bundle: its saved state (an Android Bundle).
        public static void Init(object activity, object? bundle)
        {
        }

        // grantResults: an array of Android.Content.PM.Permission.
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Array grantResults)
        {
        }
    }
}
