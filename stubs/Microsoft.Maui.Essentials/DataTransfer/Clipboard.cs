// Stand-in for MAUI Essentials' Clipboard: keeps the text in the process.
namespace Microsoft.Maui.ApplicationModel.DataTransfer
{
    public static class Clipboard
    {
        private static string? s_text;

        public static Task SetTextAsync(string? text)
        {
            s_text = text;
            return Task.CompletedTask;
        }

        public static Task<string?> GetTextAsync() => Task.FromResult(s_text);
    }
}
