// Stand-in for MAUI Essentials' Permissions: a stand-in has no user to ask, so every permission reads as Granted and no rationale is due.
namespace Microsoft.Maui.ApplicationModel
{
    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted
    }

    public static class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
            => Task.FromResult(PermissionStatus.Granted);

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
            => Task.FromResult(PermissionStatus.Granted);

        public static bool ShouldShowRationale<TPermission>() where TPermission : BasePermission, new() => false;

        public abstract class BasePermission
        {
        }

        public class Camera : BasePermission
        {
        }

        public class LocationWhenInUse : BasePermission
        {
        }
    }
}
