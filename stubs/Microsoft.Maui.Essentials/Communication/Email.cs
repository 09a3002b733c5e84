// Stand-in for MAUI Essentials' Email: no mail app here, so composing a message does nothing.
namespace Microsoft.Maui.ApplicationModel.Communication
{
    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message) => Task.CompletedTask;
    }

    public class EmailMessage
    {
        public string? Subject { get; set; }
        public List<string>? To { get; set; }
    }
}
