// Stand-in for MAUI Essentials' Email: no mail app here, so the last message composed is kept for a caller to read.
namespace Microsoft.Maui.ApplicationModel.Communication
{
    public static class Email
    {
        public static EmailMessage? LastComposed { get; private set; }

        public static Task ComposeAsync(EmailMessage message)
        {
            LastComposed = message;
            return Task.CompletedTask;
        }
    }

    public class EmailMessage
    {
        public string? Subject { get; set; }
        public List<string>? To { get; set; }
    }
}
