// Stand-in for MvvmCross (not served here): a request from a view model that its view handles through Requested.
using MvvmCross.Base;

namespace MvvmCross.ViewModels
{
    public class MvxInteraction
    {
        public event EventHandler? Requested;

        public void Raise() => Requested?.Invoke(this, EventArgs.Empty);
    }

    public class MvxInteraction<T>
    {
        public event EventHandler<MvxValueEventArgs<T>>? Requested;

        public void Raise(T request) => Requested?.Invoke(this, new MvxValueEventArgs<T>(request));
    }
}
