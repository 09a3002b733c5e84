/*
 * Messenger message with no payload beyond its sender, used for main tab notifications.
 */
using MvvmCross.Plugin.Messenger;

namespace Talvotor.Core.Messages.Main;

public class MainTabMessage : MvxMessage
{
    public MainTabMessage(object sender)
        : base(sender)
    {
    }
}
