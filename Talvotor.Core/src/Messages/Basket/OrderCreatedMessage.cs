/*
 * Messenger message with no payload beyond its sender, published to signal that an order was
 * created.
 */
using MvvmCross.Plugin.Messenger;

namespace Talvotor.Core.Messages.Basket;

public class OrderCreatedMessage : MvxMessage
{
    public OrderCreatedMessage(object sender)
        : base(sender)
    {
    }
}
