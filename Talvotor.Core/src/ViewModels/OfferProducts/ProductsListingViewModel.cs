/*
 * Product list view model tagged with the "dir" Deeplink attribute, behaviour inherited.
 */
using Talvotor.Core.Attributes;

namespace Talvotor.Core.ViewModels.OfferProducts
{
    [Deeplink("dir")]
    public class ProductsListingViewModel : OfferProductsViewModel
    {
    }
}
