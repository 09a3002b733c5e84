/*
 * Polls the IoC container every 100 ms, up to 70 attempts over about seven seconds, and runs the
 * callback once with the first resolved instance; on timeout it returns without calling it.
 */
using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using MvvmCross.IoC;

namespace Talvotor.Core.Extensions
{
    [PublicAPI]
    public static class IoCProviderExtensions
    {
        public static async Task CallbackWhenRegistered<T>(this IMvxIoCProvider provider, Action<T> action)
            where T : class
        {
            var timeout = 7000; // 7 seconds
            do
            {
                if (provider.TryResolve(out T result))
                {
                    action?.Invoke(result);
                    return;
                }

                await Task.Delay(100);
                timeout -= 100;
            } while (timeout > 0);
        }
    }
}
