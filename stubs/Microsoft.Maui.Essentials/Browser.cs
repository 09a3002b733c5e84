// Stand-in for MAUI Essentials' Browser: nothing can be opened here, so the last address asked for is kept for a caller to read;
// MAUI_BROWSER=none is a device without a browser, where opening fails.
namespace Microsoft.Maui.ApplicationModel
{
    public static class Browser
    {
        private const string BrowserVariable = "MAUI_BROWSER";

        public static Uri? LastOpened { get; private set; }

        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri));

        public static Task OpenAsync(Uri uri)
        {
            if (Environment.GetEnvironmentVariable(BrowserVariable) == "none")
                throw new InvalidOperationException("No browser on this device to open " + uri);
            LastOpened = uri;
            return Task.CompletedTask;
        }
    }
}
