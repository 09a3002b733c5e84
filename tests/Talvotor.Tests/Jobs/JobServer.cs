// Test helper: the backends' stand-in, started once in this process; a job test runs the app's container against it.
using Talvotor.Server;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Jobs;

internal static class JobServer
{
    private static readonly Lazy<Task<string>> Address = new(() => ShopServer.Start("http://127.0.0.1:0"));

    /// <summary>
    /// The container as App.Initialize() and the Android Setup fill it, with every API host pointed at the stand-in server.
    /// </summary>
    public static async Task<VmHost> StartAsync()
    {
        var address = await Address.Value;
        var host = new VmHost();
        ShopServer.PointApiSettingsAt(address);
        return host;
    }
}
