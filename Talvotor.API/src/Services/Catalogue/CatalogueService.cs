/*
 * Reads the product catalogue over HTTP: categories, paged products in a category with search text
 * and filters, product details and short info, category lists for product ids, search
 * autocompletion and available filters. Requests with a body go through Post with the request
 * object passed to ToStringContent. Lookups use Get with their parameters in the path or query
 * string. The constructor hands the base class a connection from the ConnectionService getter,
 * which sets the ApiKey and Company headers.
 */
using MvvmCross.Logging;
using Talvotor.API.Models.Catalogue;
using Talvotor.API.Services.Base;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Talvotor.API.Services.Catalogue
{
	public class CatalogueService : BaseService, ICatalogueService
	{
        /// <summary>
        /// Created anew from ApiSettings.CatalogueHost on each read.
        /// </summary>
        public override Uri Host
        {
            get 
            { 
                return new Uri(ApiSettings.CatalogueHost);
            }
        }
        /// <summary>
        /// Relative endpoint paths; each method adds its own query or body.
        /// </summary>
        protected string CATEGORIES_URL = "categories";
        protected string CATEGORY_URL = "category";
        protected string PRODUCTS_URL = "products";
        protected string PRODUCT_DETAILS_URL = "product";
        protected string PRODUCTS_CATEGORIES = "categories_by_productids";
        protected string PRODUCT_SHORT = "product/shortInfo";
        protected string AUTOCOMPLETE_URL = "search/v2/autocomplete";
        protected string FILTERS_URL = "filters";

        public CatalogueService() : base(ConnectionService, MvxLogHost.Default) { }

        /// <summary>
        /// A null categoryId is still sent, as a CategoriesRequest whose Id is null.
        /// </summary>
        public async Task<List<Category>> LoadCategories(string categoryId = null)
        {
            return await Post<List<Category>>(CATEGORIES_URL, ToStringContent(new CategoriesRequest { Id = categoryId }));
        }

        public async Task<Category> LoadCategoryById(string categoryId)
        {
            return await Get<Category>(CATEGORY_URL + "/" + categoryId);
        }

        /// <summary>
        /// Paging defaults to the first ten products. searchText and filters travel in the same
        /// ProductsRequest body and may be null.
        /// </summary>
        public async Task<List<Product>> LoadProductsInCategory(string categoryId, int offset = 0, int count = 10, string searchText = null, List<AppliedFilter> filters = null)
        {
            return await Post<List<Product>>(PRODUCTS_URL, ToStringContent(new ProductsRequest
            {
                CategoryId = categoryId,
                Offset = offset,
                Count = count,
                SearchText = searchText,
                Filters = filters
            }));
        }

        /// <summary>
        /// Builds the query only from the ids that are non-empty.
        /// </summary>
        public async Task<ProductDetails> LoadProductDetails(string groupId, string productId)
        {
            var groupIdParameter = string.IsNullOrEmpty(groupId) ? string.Empty : "groupId=" + groupId;
            // The '&' is added only when a groupId parameter comes before it. Both ids give
            // "product?groupId=g&productId=p", only productId gives "product?productId=p", and
            // neither gives "product?".
            var productIdParameter = string.IsNullOrEmpty(productId) ? string.Empty : (string.IsNullOrEmpty(groupIdParameter) ? string.Empty : "&") + "productId=" + productId;
			return await Get<ProductDetails>(PRODUCT_DETAILS_URL + "?" + groupIdParameter + productIdParameter);
        }

        /// <summary>
        /// The list of ids itself is the request body.
        /// </summary>
        public async Task<List<ProductCategoriesResult>> LoadProductCategoriesForIds(List<string> productIds)
        {
            return await Post<List<ProductCategoriesResult>>(PRODUCTS_CATEGORIES, ToStringContent(productIds));
        }

        /// <summary>
        /// Uses the same query rules as LoadProductDetails, but sends to product/shortInfo and
        /// reads the result as a Product.
        /// </summary>
        public async Task<Product> LoadProductShortInfo(string groupId, string productId)
        {
            var groupIdParameter = string.IsNullOrEmpty(groupId) ? string.Empty : "groupId=" + groupId;
            var productIdParameter = string.IsNullOrEmpty(productId) ? string.Empty : (string.IsNullOrEmpty(groupIdParameter) ? string.Empty : "&") + "productId=" + productId;
			return await Get<Product>(PRODUCT_SHORT + "?" + groupIdParameter + productIdParameter);
        }

        public async Task<List<SearchResult>> LoadAutocompletes(string searchText)
        {
            return await Post<List<SearchResult>>(AUTOCOMPLETE_URL, ToStringContent(new ContentSearchRequest
            {
                SearchText = searchText
            }));
        }

        /// <summary>
        /// A null or empty categoryId asks for filters with no query string; otherwise categoryId
        /// is appended as given.
        /// </summary>
        public async Task<List<Filter>> LoadFilters(string categoryId)
        {
            return await Get<List<Filter>>(string.IsNullOrEmpty(categoryId) ? FILTERS_URL : FILTERS_URL + "?categoryId=" + categoryId);
        }

        /// <summary>
        /// Each read builds a new connection with the ApiKey and Company headers set.
        /// </summary>
        private static IConnectionService ConnectionService
        {
            get
            {
                return new ConnectionService
                {
                    Headers =
                    {
						{"ApiKey", "YOUR_CATALOGUE_API_KEY"},
						{"Company", "YOUR_COMPANY_ID"},
                    }
                };
            }
        }
    }
}
