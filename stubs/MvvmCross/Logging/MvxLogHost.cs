// Stand-in for MvvmCross (not served here): the default logger, made from the ILoggerFactory that the setup registers.
using Microsoft.Extensions.Logging;

namespace MvvmCross.Logging
{
    public static class MvxLogHost
    {
        private static ILogger? _default;

        public static ILogger? Default
        {
            get
            {
                if (_default == null && Mvx.IoCProvider?.TryResolve(out ILoggerFactory factory) == true)
                    _default = factory.CreateLogger("Default");
                return _default;
            }
        }
    }
}
