// Stand-in for Android.Views.InputMethods (Mono.Android): no on-screen keyboard is ever shown here, so there is none to hide.
using Android.OS;

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
    }

    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(IBinder? windowToken, HideSoftInputFlags flags) => false;
    }
}
