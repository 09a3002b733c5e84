/*
 * Declares the catalogue reads the view models use: category trees, products of a category with
 * optional search text and filters, product info and details, search and filter lists. No call
 * here takes a cancellation token.
 */
using Talvotor.API.Models.Catalogue;
using Talvotor.Core.ViewModels.Catalogue.Items;
using Talvotor.Core.ViewModels.Offers.OfferProducts.Items;
using MvvmCross.ViewModels;

namespace Talvotor.Core.Services.Catalogue
{
    public interface ICatalogueVmService
    {
        Task<MvxObservableCollection<CatalogueItemVM>> LoadItemsFor(string categoryId = null, string rootCatalogue = null);
        /// <summary>
        /// With the defaults the page starts at offset 0 and holds count 10.
        /// </summary>
        Task<MvxObservableCollection<OfferProductItemVm>> LoadProductsInCategory(string categoryId, int offset = 0, int count = 10, string searchText = null, List<AppliedFilter> filters = null);
        Task<Product> LoadProductShortInfo(string groupId, string productId);
        Task<List<ProductCategoriesResult>> LoadProductCategoriesForIds(List<string> productIds);
        Task<string> LoadDetailsProductCardItems(string groupId, string productId);
        Task<MvxObservableCollection<CatalogueSearchItemVM>> SearchCatalogue(string searchText);
        Task<List<Filter>> LoadFiltersFor(string categoryId);
    }
}
