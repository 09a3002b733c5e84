// Stand-in for MAUI Essentials' Browser: nothing can be opened here, so the last address asked for is kept for a caller to read.
namespace Microsoft.Maui.ApplicationModel
{
    public static class Browser
    {
        public static Uri? LastOpened { get; private set; }

        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri));

        public static Task OpenAsync(Uri uri)
        {
            LastOpened = uri;
            return Task.CompletedTask;
        }
    }
}
