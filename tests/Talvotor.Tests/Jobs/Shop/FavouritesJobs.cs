/*
 * Marks a product as a favourite from its category listing and checks both the server's list and
 * the favourites tab, then unmarks it from the tab. The tab is opened first, so that its later
 * refresh, not its first load, has to show the new mark.
 */
using Talvotor.Core;
using Talvotor.Core.ViewModels.Catalogue;
using Talvotor.Core.ViewModels.Favourites;
using Talvotor.Core.ViewModels.OfferProducts;
using Talvotor.Server;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Jobs.Shop;

[Collection("ApiSettings")]
public class FavouritesJobs
{
    /// <summary>
    /// Returns a copy of the server's favourites for the signed-in customer, taken under the state
    /// lock, or an empty list when the customer has none.
    /// </summary>
    private static List<string> Favourites()
    {
        lock (ShopServer.State)
        {
            return ShopServer.State.Favourites.GetValueOrDefault(AppSettings.CustomerId)?.ToList() ?? new();
        }
    }

    [Fact]
    public async Task A_product_marked_in_its_category_is_listed_when_the_favourites_tab_is_shown_and_unmarked_there()
    {
        var (host, navigation) = await Shopper.StartAsync();
        // The tab is made, and has loaded, before anything is marked.
        await navigation.Navigate<FavouritesViewModel>();
        var favourites = host.Last<FavouritesViewModel>();
        await VmHost.Until(() => !favourites.IsLoading);
        await navigation.Navigate<CatalogueRootViewModel>();
        var root = host.Last<CatalogueRootViewModel>();
        await VmHost.Until(() => root.Items!.Count > 0);
        root.SelectionChangedCommand!.Execute(root.Items![2]);
        var audio = host.Last<ProductsListingViewModel>();
        await VmHost.Until(() => audio.OfferProducts.Count == 2);

        audio.OfferProducts.Single(p => p.ProductId == "10007").SwitchFavouritesCommand.Execute(null);
        await VmHost.Until(() => Favourites().Contains("10007"));

        // Simulates the tab coming back into view, which reloads its products.
        favourites.ViewAppearing();
        await VmHost.Until(() => favourites.OfferProducts.Count > 0);
        var marked = Assert.Single(favourites.OfferProducts);
        Assert.Equal(("Наушники Sony WH-1000XM5", 179990m, true), (marked.Title, marked.Price, marked.IsFavouriteClick));

        marked.SwitchFavouritesCommand.Execute(null);

        // The product leaves the tab at once, before the server's list is seen empty.
        Assert.Empty(favourites.OfferProducts);
        await VmHost.Until(() => Favourites().Count == 0);
    }
}
