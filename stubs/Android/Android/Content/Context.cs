// Stand-in for Android.Content.Context (Mono.Android).
namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
    }
}
