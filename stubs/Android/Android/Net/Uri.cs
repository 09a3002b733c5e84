// Stand-in for Android.Net.Uri (Mono.Android).
namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        readonly string _uriString;

        Uri(string uriString) => _uriString = uriString;

        public static Uri Parse(string? uriString) => new Uri(uriString ?? string.Empty);

        public override string ToString() => _uriString;
    }
}
