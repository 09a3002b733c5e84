// Stand-in for MvvmCross (not served here): event arguments carrying one value (MvxInteraction<T>.Requested).
namespace MvvmCross.Base
{
    public class MvxValueEventArgs<T> : EventArgs
    {
        public MvxValueEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
