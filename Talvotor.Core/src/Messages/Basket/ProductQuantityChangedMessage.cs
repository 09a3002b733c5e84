/*
 * Messenger message with no payload beyond its sender, signalling that a product quantity changed.
 */
using MvvmCross.Plugin.Messenger;

namespace Talvotor.Core.Messages.Basket;

public class ProductQuantityChangedMessage : MvxMessage
{
    public ProductQuantityChangedMessage(object sender) : base(sender)
    {
    }
}
