/*
 * Checks the offers screens against the server: the list with its days left and a category filter,
 * one offer with its conditions, and that offer's products at the customer's prices. The detail
 * tests share OpenOffer, which opens an offer by its id alone and waits for the server's copy.
 */
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.ViewModels.OfferDetails;
using Talvotor.Core.ViewModels.OfferProductDetails;
using Talvotor.Core.ViewModels.OfferProducts;
using Talvotor.Core.ViewModels.Offers;
using Talvotor.Core.ViewModels.Offers.Items;
using Talvotor.Core.ViewModels.Offers.OfferConditions;
using Talvotor.Core.ViewModels.Offers.OffersFiltersPicker;
using Talvotor.Core.ViewModels.OffersFilters;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Jobs.Shop;

[Collection("ApiSettings")]
public class OffersJobs
{
    [Fact]
    public async Task The_published_offers_are_listed_with_their_days_left_and_a_category_filter_narrows_them()
    {
        var (host, navigation) = await Shopper.StartAsync();
        await navigation.Navigate<OffersListViewModel>();
        var offers = host.Last<OffersListViewModel>();
        await VmHost.Until(() => offers.OfferItems?.Count > 0);
        Assert.Equal(new[] { "Скидка 10% на винил Pink Floyd", "Книги для всей семьи", "Неделя аудиотехники" }, offers.OfferItems!.Select(o => o.Title));
        // Days left counts whole days from today to the offer's end, so the expected value is
        // worked out the same way at run time.
        Assert.Equal((new DateTime(2030, 6, 30) - DateTime.Today).Days.ToString(), offers.OfferItems![1].DaysBeforeEnd);

        offers.FiltersCommand.Execute(null);
        var filters = host.Last<OffersFiltersViewModel>();
        // The second filter is the category picker, which lists the three categories below.
        filters.PickValueCommand.Execute(filters.FilterItems![1]);
        var picker = host.Last<OffersFiltersPickerViewModel>();
        Assert.Equal(new[] { "Музыка", "Книги", "Техника" }, picker.PickerItems.Select(i => i.Title));
        // Choosing Книги and applying leaves only the one offer in that category.
        picker.ToggleSelectionCommand.Execute(picker.PickerItems[1]);
        picker.ApplyCommand.Execute(null);

        await VmHost.Until(() => offers.OfferItems!.Count == 1);
        Assert.Equal("Книги для всей семьи", offers.OfferItems![0].Title);
    }

    /// <summary>
    /// Starts a shopper and opens the offer from a bare item holding only its id; Offer becomes
    /// non-null once the details have loaded.
    /// </summary>
    private static async Task<(VmHost Host, OfferDetailsViewModel Details)> OpenOffer(string id)
    {
        var (host, navigation) = await Shopper.StartAsync();
        await navigation.Navigate<OfferDetailsViewModel, MvvmCross.ViewModels.IMvxBundle>(new OfferBundle(new OfferItemVm { Id = id }));
        var details = host.Last<OfferDetailsViewModel>();
        await VmHost.Until(() => details.Offer != null);
        return (host, details);
    }

    [Fact]
    public async Task An_offer_opens_with_its_details_and_its_conditions()
    {
        var (host, details) = await OpenOffer("102");
        Assert.Equal(("Книги для всей семьи", "Скидка 15% на книги из подборки.", true), (details.Offer.Title, details.Offer.Description, details.HasProducts));

        details.GoToOfferConditionsCommand.Execute(null);

        Assert.Equal("Скидка 15% для участников программы лояльности в магазинах GALVALIX. Количество товара ограничено.",
            host.Last<OfferConditionsViewModel>().Offer.Conditions);
    }

    [Fact]
    public async Task An_offer_s_products_all_list_at_the_customer_s_prices_and_one_opens_with_its_description()
    {
        var (host, details) = await OpenOffer("102");

        details.GoToOfferProductsCommand.Execute(null);
        var products = host.Last<ProductsOfferViewModel>();
        // Each sku pairs its price with the old one: 4590 less 15% is 3901.5, shown as 3902, and
        // 2990 gives 2542; 10005 has no old price.
        await VmHost.Until(() => products.OfferProducts.Count == 3);
        Assert.Equal("Книги со скидкой", products.Title);
        Assert.Equal(new[] { ("10004", 3902m, (decimal?)4590m), ("10005", 3990m, null), ("10006", 2542m, 2990m) }, products.OfferProducts.Select(p => (p.Sku, p.Price, p.OldPrice)));

        var chosen = products.OfferProducts[0];
        products.GoToProductDetailsCommand.Execute(chosen);
        var product = host.Last<OfferProductDetailsViewModel>();
        // The screen starts with the product passed in; the wait ends once that product has been
        // replaced by the loaded one.
        await VmHost.Until(() => product.Product != chosen);
        Assert.Equal(("Абай — Слова назидания", 3902m, "Твёрдый переплёт, 224 страницы."),
            (product.Product.Title, product.Product.Price, product.Product.Description));
    }
}
