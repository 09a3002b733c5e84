/*
 * Messenger message reporting a deleted item; its Id stays null until the publisher sets it.
 */
using MvvmCross.Plugin.Messenger;

namespace Talvotor.Core.Messages.Basket;

public class ItemDeletedMessage : MvxMessage
{
    public ItemDeletedMessage(object sender)
        : base(sender)
    {
    }

    public string Id { get; set; }
}
