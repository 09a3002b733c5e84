/*
 * Offer product grid for the offer view model, with the offer menu and catalog search header.
 */
using Talvotor.Core.ViewModels.OfferProducts;

namespace Talvotor.Android.Views.Offers.OfferProducts;

public class ProductsOfferFragment() : OfferProductsFragment<ProductsOfferViewModel>(
    Resource.Layout.fragment_offer_products,
    Resource.Menu.menu_offer)
{
    protected override int SearchLayoutId => Resource.Layout.view_search_catalog;
}
