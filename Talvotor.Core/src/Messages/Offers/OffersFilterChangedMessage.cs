/*
 * Messenger message with no payload beyond its sender, signalling that the offers filter changed.
 */
using MvvmCross.Plugin.Messenger;

namespace Talvotor.Core.Messages.Offers;

public class OffersFilterChangedMessage : MvxMessage
{
    public OffersFilterChangedMessage(object sender)
        : base(sender)
    {
    }
}
