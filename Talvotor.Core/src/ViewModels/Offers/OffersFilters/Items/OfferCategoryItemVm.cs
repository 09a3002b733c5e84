/*
 * An offer category used as a filter value. Its Id is queried and its Name is shown.
 */
namespace Talvotor.Core.ViewModels.Offers.OffersFilters.Items
{
    public class OfferCategoryItemVm
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
