/*
 * Messenger message that names a removed offer product item by a string Index.
 */
using MvvmCross.Plugin.Messenger;

namespace Talvotor.Core.Messages.Offers;

public class OfferProductItemRemovedMessage : MvxMessage
{
    public OfferProductItemRemovedMessage(object sender, string index)
        : base(sender)
    {
        Index = index;
    }

    public string Index { get; set; }
}
