/*
 * Messenger message with no payload beyond its sender, used as a signal to redraw filter items.
 */
using MvvmCross.Plugin.Messenger;

namespace Talvotor.Core.Messages.Catalogue;

public class FilterItemRedrawMessage : MvxMessage
{
    public FilterItemRedrawMessage(object sender)
        : base(sender)
    {
    }
}
