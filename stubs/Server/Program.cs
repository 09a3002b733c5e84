// Stand-in for the shop's backends: starts the local server on 127.0.0.1 at the port given on the command line.
using System.Runtime.InteropServices;

namespace Talvotor.Server;

public static class Program
{
    public static async Task Main(string[] args)
    {
        var port = args.Length > 0 ? args[0] : "5080";
        Console.WriteLine("Сервер-заглушка магазина: " + await ShopServer.Start("http://127.0.0.1:" + port));
        // Runs until Ctrl+C or SIGTERM.
        var stop = new TaskCompletionSource();
        using var interrupt = PosixSignalRegistration.Create(PosixSignal.SIGINT, c => { c.Cancel = true; stop.TrySetResult(); });
        using var terminate = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.TrySetResult(); });
        await stop.Task;
    }
}
