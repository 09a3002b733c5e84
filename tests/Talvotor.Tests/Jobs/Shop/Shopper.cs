// Test helper: the app's container on the server stand-in, on a new device (its own basket), with the seeded customer signed in.
using Talvotor.API;
using Talvotor.API.Services.Basket;
using Talvotor.Core;
using Talvotor.Core.Services.Navigation;
using Talvotor.Server;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Jobs.Shop;

internal static class Shopper
{
    public static async Task<(VmHost Host, INavigationService Navigation)> StartAsync()
    {
        var host = await JobServer.StartAsync();
        AppSettings.DeviceToken = Guid.NewGuid();
        Customers.SignIn();
        return (host, host.Ioc.Resolve<INavigationService>());
    }

    public static ShopCustomer Customer => ShopServer.State.ById(Customers.SeededId)!;

    public static long Balance()
    {
        lock (ShopServer.State)
        {
            return Customer.Balance;
        }
    }

    /// <summary>
    /// The server's basket of this device (or of another): quantities by product id.
    /// </summary>
    public static Dictionary<string, float> Basket(Guid? device = null)
    {
        lock (ShopServer.State)
        {
            return ShopServer.State.Baskets.TryGetValue((device ?? ApiSettings.DeviceToken).ToString(), out var basket) ? new(basket.Quantities) : new();
        }
    }

    public static async Task Put(VmHost host, params string[] productIds)
    {
        foreach (var id in productIds)
        {
            await host.Ioc.Resolve<IBasketService>().AddProductToBasket(null, id);
        }
    }
}
