// Test helper: the app's container on the server stand-in, on a new device (its own basket), with the customer signed in as the app stores it.
using Talvotor.API;
using Talvotor.API.Services.Basket;
using Talvotor.API.Services.Cabinet;
using Talvotor.Core;
using Talvotor.Core.Services.Navigation;
using Talvotor.Server;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Jobs.Shop;

internal static class Shopper
{
    public const string Phone = "77011234567";

    public static async Task<(VmHost Host, INavigationService Navigation)> StartAsync()
    {
        var host = await JobServer.StartAsync();
        AppSettings.DeviceToken = Guid.NewGuid();
        // The code the server sent by SMS, exchanged for a token; the profile stored as CodeEnterViewModel stores it.
        var cabinet = host.Ioc.Resolve<ICabinetService>();
        await cabinet.AuthCodeSend(Phone, new());
        string code;
        lock (ShopServer.State)
        {
            code = ShopServer.State.Codes[ShopState.Digits(Phone)];
        }
        var auth = await cabinet.AcquireToken(code, AppSettings.DeviceId, Phone, null, new());
        AppSettings.CustomerId = auth.CustomerId;
        AppSettings.CustomerToken = auth.CustomerToken;
        var info = await cabinet.Info(AppSettings.DeviceId, auth.CustomerToken, new());
        (AppSettings.UsersName, AppSettings.UsersSurname, AppSettings.UsersEmail, AppSettings.UsersPhone, AppSettings.UsersCity) =
            (info.Name, info.Surname, info.Email, info.Mobile, info.City);
        return (host, host.Ioc.Resolve<INavigationService>());
    }

    public static ShopCustomer Customer => ShopServer.State.ByPhone(Phone)!;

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
