/*
 * Exercises the basket against the server, each test on a new device so that the server's basket
 * starts empty for it. The expected sums take off bonuses capped at half the goods sum, rounded
 * down, with the customer's balance read from the server when asserting. Tests in the ApiSettings
 * collection run one at a time because they share static settings.
 */
using Talvotor.Core.Services.Navigation;
using Talvotor.Core.ViewModels.Basket;
using Talvotor.Core.ViewModels.Catalogue;
using Talvotor.Core.ViewModels.OfferProductDetails;
using Talvotor.Core.ViewModels.OfferProducts;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Jobs.Shop;

[Collection("ApiSettings")]
public class BasketJobs
{
    [Fact]
    public async Task A_product_opened_from_its_category_goes_into_the_basket_and_then_opens_it()
    {
        var (host, navigation) = await Shopper.StartAsync();
        await navigation.Navigate<CatalogueRootViewModel>();
        var root = host.Last<CatalogueRootViewModel>();
        await VmHost.Until(() => root.Items!.Count > 0);
        // The third category's listing is expected to hold two products, one of them 10008.
        root.SelectionChangedCommand!.Execute(root.Items![2]);
        var audio = host.Last<ProductsListingViewModel>();
        await VmHost.Until(() => audio.OfferProducts.Count == 2);

        audio.GoToProductDetailsCommand.Execute(audio.OfferProducts.Single(p => p.ProductId == "10008"));
        var details = host.Last<OfferProductDetailsViewModel>();
        await VmHost.Until(() => details.Product.Description != null);

        details.BasketCommand.Execute(null);
        // Waiting for the command to re-enable means the add request has finished before the
        // server's basket is read.
        await VmHost.Until(() => details.BasketQuantity == 1 && details.BasketCommand.CanExecute(null));
        Assert.True(details.AddedToBasket);
        Assert.Equal(new Dictionary<string, float> { ["10008"] = 1 }, Shopper.Basket());

        details.BasketCommand.Execute(null);
        // Once the product is in the basket, the same command opens the basket instead; this is
        // asserted without waiting.
        Assert.IsType<BasketViewModel>(host.Shown.Last());
    }

    /// <summary>
    /// Opens the basket and returns once ordering is possible, which the tests take as the sign
    /// that its items and sums have loaded.
    /// </summary>
    private static async Task<BasketViewModel> OpenBasket(VmHost host, INavigationService navigation)
    {
        await navigation.Navigate<BasketViewModel>();
        var basket = host.Last<BasketViewModel>();
        await VmHost.Until(() => basket.OrderCommand.CanExecute(null));
        return basket;
    }

    [Fact]
    public async Task The_basket_shows_the_server_s_prices_and_sums_and_keeps_quantity_changes_and_removals()
    {
        var (host, navigation) = await Shopper.StartAsync();
        await Shopper.Put(host, "10002", "10003");

        var basket = await OpenBasket(host, navigation);

        Assert.Equal(new[] { ("10002", 17991m, (decimal?)22990m), ("10003", 6990m, null) },
            basket.Items.Select(i => (i.BasketItem.Id, i.Price, i.OldPrice)));
        // 24981 is 17991 plus 6990, and bonuses may cover at most 12490, half of it rounded down.
        Assert.Equal(24981m - Math.Min(Shopper.Balance(), 12490), basket.SumPrice);

        basket.Items[1].IncreaseCommand.Execute(null);
        // A second 10003 adds 6990, making 31971 with a cap of 15985.
        await VmHost.Until(() => basket.SumPrice == 31971m - Math.Min(Shopper.Balance(), 15985));
        basket.Items[0].DeleteCommand.Execute(null);

        await VmHost.Until(() => !Shopper.Basket().ContainsKey("10002"));
        Assert.Equal(new Dictionary<string, float> { ["10003"] = 2 }, Shopper.Basket());
        Assert.Equal(new[] { "10003" }, basket.Items.Select(i => i.BasketItem.Id));
        // Only the two 10003 remain: 13980 with a cap of 6990.
        await VmHost.Until(() => basket.SumPrice == 13980m - Math.Min(Shopper.Balance(), 6990));
    }

    [Fact]
    public async Task A_chosen_coupon_and_bonuses_lower_the_sum_to_pay()
    {
        var (host, navigation) = await Shopper.StartAsync();
        await Shopper.Put(host, "10001");
        var basket = await OpenBasket(host, navigation);
        Assert.Equal(14990m - Math.Min(Shopper.Balance(), 7495), basket.SumPrice);

        basket.CouponSelectionCommand.Execute(basket.Coupons.Single(c => c.Coupon.Key == "MEL-10-1001"));

        // 1499 is a tenth of 14990.
        await VmHost.Until(() => basket.CouponsDiscount == 1499m);
        Assert.Equal(13491m - Math.Min(Shopper.Balance(), 6745), basket.SumPrice);
        basket.UseBonus = false;
        // With bonuses off, the sum is the goods less the coupon: 14990 minus 1499.
        await VmHost.Until(() => basket.SumPrice == 13491m);
    }
}
