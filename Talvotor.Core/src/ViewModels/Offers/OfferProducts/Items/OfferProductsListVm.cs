/*
 * Groups offer product items under one title.
 */
namespace Talvotor.Core.ViewModels.Offers.OfferProducts.Items
{
    public class OfferProductsListVm
    {
        public List<OfferProductItemVm> Products { get; set; }

        public string Title { get; set; }
    }
}
