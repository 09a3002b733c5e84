/*
 * Runs the catalogue view models against the test server with the seeded customer signed in
 * through Shopper.StartAsync. Each test navigates, takes the newest view model from the host with
 * Last, and polls with VmHost.Until because data arrives asynchronously. Selections go through the
 * view models' commands, so each step opens the next screen as the app would. One test swaps in
 * BusyMainThread so work handed to the main thread lags behind, as on a device.
 */
using MvvmCross.Views;
using Talvotor.Core.Model.Analytics;
using Talvotor.Core.Services;
using Talvotor.Core.ViewModels.Catalogue;
using Talvotor.Core.ViewModels.Catalogue.Items;
using Talvotor.Core.ViewModels.OfferProductDetails;
using Talvotor.Core.ViewModels.OfferProducts;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Jobs.Shop;

[Collection("ApiSettings")]
public class CatalogueJobs
{
    [Fact]
    public async Task Categories_open_down_to_a_category_s_products_at_the_customer_s_prices()
    {
        var (host, navigation) = await Shopper.StartAsync();

        await navigation.Navigate<CatalogueRootViewModel>();
        var root = host.Last<CatalogueRootViewModel>();
        // Items fill only after the server replies, so the count is polled.
        await VmHost.Until(() => root.Items!.Count > 0);
        Assert.Equal(new[] { "Музыка", "Книги", "Аудиотехника" }, root.Items!.Select(i => i.Name));

        // Index 0 is "Музыка", as the assertion above checks.
        root.SelectionChangedCommand!.Execute(root.Items![0]);
        var music = host.Last<CatalogueInnerViewModel>();
        await VmHost.Until(() => music.Items!.Count > 0);
        Assert.Equal(new[] { "1", "11", "12" }, music.Items!.Select(i => i.CategoryId));

        // Index 1 is category "11", whose listing is titled with the vinyl category.
        music.SelectionChangedCommand!.Execute(music.Items![1]);
        var vinyl = host.Last<ProductsListingViewModel>();
        await VmHost.Until(() => vinyl.OfferProducts.Count == 2);
        Assert.Equal("Виниловые пластинки", vinyl.Title);
        // Prices come as decimals; a product without an old price gets null there.
        Assert.Equal(new[] { ("10001", 14990m, (decimal?)null), ("10002", 17991m, 22990m) },
            vinyl.OfferProducts.Select(p => (p.ProductId, p.Price, p.OldPrice)));
    }

    [Fact]
    public async Task A_product_found_by_search_opens_with_its_price_and_stock()
    {
        var (host, navigation) = await Shopper.StartAsync();
        // Registered before navigating, so the root view model resolves the delayed dispatcher.
        host.Ioc.RegisterSingleton<IMvxViewDispatcher>(new BusyMainThread(host));
        await navigation.Navigate<CatalogueRootViewModel>();
        var root = host.Last<CatalogueRootViewModel>();

        // Setting SearchText alone starts the search; no command is executed.
        root.SearchText = "абай";
        await VmHost.Until(() => root.SearchItems.Count > 0);
        var found = Assert.Single(root.SearchItems);
        Assert.Equal(("Абай — Слова назидания", false), (found.Name, found.IsCategory));
        // The results shown are the ones counted as shown, though the main thread took them a moment later.
        await VmHost.Until(() => host.Analytics.Calls.Any(c => c.Method == nameof(IAnalyticsService.OnShowProductsInCategoryEvent)));
        // The first argument is the list of products counted as shown, and it holds the one
        // result.
        Assert.Single((IEnumerable<AnalyticsProduct>)host.Analytics.Args(nameof(IAnalyticsService.OnShowProductsInCategoryEvent))[0]!);

        root.SearchSelectionChangedCommand.Execute(found);
        var details = host.Last<OfferProductDetailsViewModel>();
        await VmHost.Until(() => details.Product.Description != null);
        Assert.Equal(("Абай — Слова назидания", 3902m, (decimal?)4590m, "В наличии: 7 шт."),
            (details.Product.Title, details.Product.Price, details.Product.OldPrice, details.Product.Description));
    }

    [Fact]
    public async Task Filters_applied_to_a_category_narrow_its_products()
    {
        var (host, navigation) = await Shopper.StartAsync();
        await navigation.Navigate<CatalogueRootViewModel>();
        var root = host.Last<CatalogueRootViewModel>();
        await VmHost.Until(() => root.Items!.Count > 0);
        // Index 1 is "Книги".
        root.SelectionChangedCommand!.Execute(root.Items![1]);
        var books = host.Last<CatalogueInnerViewModel>();
        await VmHost.Until(() => books.Items!.Count > 0);
        books.SelectionChangedCommand!.Execute(books.Items![0]);
        var listing = host.Last<ProductsListingViewModel>();
        // The category holds 3 products before filtering.
        await VmHost.Until(() => listing.OfferProducts.Count == 3);

        listing.GoToFilterCommand.Execute(null);
        var filters = host.Last<CatalogueFilterViewModel>();
        await VmHost.Until(() => filters.FilterItems.Count == 2 && filters.PriceTo > 0);
        // The price range 2990 to 4590 spans the three products.
        Assert.Equal((2990, 4590), (filters.PriceFrom, filters.PriceTo));
        filters.FilterItems.Single(f => f.Name == "Жанр").ChooseFilterItemsCommand.Execute(null);
        var genres = host.Last<CatalogueFilterSelectorViewModel>();
        genres.SelectionChangedCommand.Execute(genres.Items!.Single(i => i.Name == "Классика"));
        genres.DoneCommand.Execute(null);
        // Lowering PriceTo from 4590 to 4000 with the "Классика" genre leaves only product 10005.
        filters.PriceTo = 4000;
        filters.ApplyCommand!.Execute(null);

        // Waiting for !IsLoading keeps the count from being read off a list still reloading.
        await VmHost.Until(() => listing.OfferProducts.Count == 1 && !listing.IsLoading);
        Assert.Equal("10005", listing.OfferProducts[0].ProductId);
    }

    /// <summary>
    /// A main thread with other work queued: what is handed to it runs a moment later, as on Android.
    /// </summary>
    private sealed class BusyMainThread(VmHost host) : MvxViewDispatcher(host)
    {
        /// <summary>
        /// After a 50 ms delay the base dispatcher runs the action; Unwrap makes the returned task
        /// finish with the action, not with the delay.
        /// </summary>
        public override Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true)
            => Task.Delay(50).ContinueWith(_ => base.ExecuteOnMainThreadAsync(action, maskExceptions)).Unwrap();
    }
}
