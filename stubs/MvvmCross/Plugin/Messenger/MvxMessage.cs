// Stand-in for MvvmCross (not served here): the base of messenger messages, with the object that sent it.
namespace MvvmCross.Plugin.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }
}
