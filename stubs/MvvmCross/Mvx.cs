// Stand-in for MvvmCross (not served here): the static entry point to the IoC container.
using MvvmCross.IoC;

namespace MvvmCross
{
    public static class Mvx
    {
        public static IMvxIoCProvider? IoCProvider { get; internal set; }
    }
}
