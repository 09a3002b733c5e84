/*
 * Checks the home, till-code and purchase-history screens over HTTP for a signed-in customer. Each
 * test either seeds the customer on the server or relies on the data set up at sign-in, then
 * navigates to the screen and waits for its load to settle before asserting. The home test also
 * replaces ISystemService so the app-icon update can be read from the recorded call.
 */
using Talvotor.Core.Services;
using Talvotor.Core.Services.Navigation;
using Talvotor.Core.ViewModels.Home;
using Talvotor.Core.ViewModels.QR;
using Talvotor.Core.ViewModels.Transactions.Details;
using Talvotor.Core.ViewModels.Transactions.Main;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Jobs.Cabinet;

/// <summary>
/// The home screen, the code shown at the till and the purchase history, over HTTP to the server stand-in.
/// </summary>
[Collection("ApiSettings")]
public class HomeJobs
{
    [Fact]
    public async Task Home_shows_the_bonuses_the_wheel_countdown_the_offers_and_the_icon_set()
    {
        var host = await JobServer.StartAsync();
        var system = host.Replace<ISystemService>();
        var customer = Customers.SignIn(null);
        (customer.Balance, customer.NextSpin) = (1234, DateTime.Now.AddHours(3));

        await host.Ioc.Resolve<INavigationService>().Navigate<HomeViewModel>();
        var home = host.Last<HomeViewModel>();

        // Waits for all three conditions together: the balance text, offers present and loading
        // finished.
        await VmHost.Until(() => home.Bonuses == "1234" && home.OfferItems?.Count > 0 && !home.IsLoading);
        Assert.True(home.WheelOfFortuneTimer.BannerActive);
        Assert.Equal(3, home.OfferItems!.Count);
        // The first argument of the latest UpdateAppIcon call is expected to be 1.
        Assert.Equal(1, system.Args(nameof(ISystemService.UpdateAppIcon))[0]);
    }

    [Fact]
    public async Task The_till_code_carries_the_card_and_runs_for_two_minutes()
    {
        var host = await JobServer.StartAsync();
        Customers.SignIn(null);
        await host.Ioc.Resolve<INavigationService>().Navigate<QrViewModel>();
        var qr = host.Last<QrViewModel>();

        await VmHost.Until(() => qr.Code != null);

        // Only the shape of the code is checked: 09 followed by six digits.
        Assert.Matches(@"^09\d{6}$", qr.Code);
        // A fresh code shows two minutes left and keeps the refresh button hidden.
        Assert.Equal(("02:00", false), (qr.CodeExpirationDisplayTime, qr.IsRefreshButtonVisible));
    }

    [Fact]
    public async Task History_lists_the_purchases_newest_first_and_a_purchase_shows_its_items()
    {
        var host = await JobServer.StartAsync();
        Customers.SignIn();
        await host.Ioc.Resolve<INavigationService>().Navigate<TransactionsViewModel>();
        var history = host.Last<TransactionsViewModel>();
        await VmHost.Until(() => history.Transactions.Any(t => t.TransactionId == 500101));

        var ids = history.Transactions.Select(t => t.TransactionId).ToList();
        // Newest first means the later purchase is expected to come earlier in the list.
        Assert.True(ids.IndexOf(500102) < ids.IndexOf(500101));
        var purchase = history.Transactions.Single(t => t.TransactionId == 500101);
        Assert.Equal(("Меломан, ТРЦ Mega Alma-Ata", 150, 21980m), (purchase.ShopName, purchase.BonusCharge, purchase.Total));

        history.GoToTransactionDetails.Execute(purchase);
        // The details screen counts as loaded once it is the latest shown and holds both items.
        await VmHost.Until(() => host.Shown.Last() is TransactionDetailsViewModel { TransactionDetailsItems.Count: 2 });

        Assert.Equal(new[] { "Кино — Группа крови (LP)", "Димаш Кудайбергенов — Знай (CD)" },
            host.Last<TransactionDetailsViewModel>().TransactionDetailsItems.Select(i => i.ItemName));
    }
}
