/*
 * Messenger message with no payload beyond its sender, used to request a customer info update.
 */
using MvvmCross.Plugin.Messenger;

namespace Talvotor.Core.Messages.Home;

public class CustomerInfoUpdateRequestedMessage : MvxMessage
{
    public CustomerInfoUpdateRequestedMessage(object sender)
        : base(sender)
    {
    }
}
