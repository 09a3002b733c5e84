/*
 * Declares offer reads for the offers screens: offer pages narrowed by store and category id
 * arrays, one offer's details, its product pages in a store, one product's details and the
 * category list. Each call takes a CancellationTokenSource.
 */
using Talvotor.Core.ViewModels.Offers.Items;
using Talvotor.Core.ViewModels.Offers.OfferProducts.Items;
using Talvotor.Core.ViewModels.Offers.OffersFilters.Items;

namespace Talvotor.Core.Services.Offers
{
    public interface IOffersVmService
    {
        Task<List<OfferItemVm>> GetOfferItems(int page, int pageSize, string[] storeIds, string[] categoriesIds, string[] categoryParentIds, CancellationTokenSource cancellationTokenSource);
        Task<OfferItemVm> GetOfferDetails(string offerId, CancellationTokenSource cancellationTokenSource);
        Task<OfferProductsListVm> GetOfferProducts(OfferItemVm offer, string storeId, int page, int pageSize, CancellationTokenSource cancellationTokenSource);
        /// <summary>
        /// Unlike the other ids here, the product id is an int.
        /// </summary>
        Task<OfferProductItemVm> GetOfferProductDetails(int productId, string daysBeforeEnd, CancellationTokenSource cancellationTokenSource);
        Task<List<OfferCategoryItemVm>> GetOfferCategories(CancellationTokenSource cancellationTokenSource);
    }
}
