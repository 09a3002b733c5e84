/*
 * Product list view model that adds nothing to its inherited behaviour.
 */
namespace Talvotor.Core.ViewModels.OfferProducts
{
    public class ProductsOfferViewModel : OfferProductsViewModel
    {
    }
}
