/*
 * Wraps the products host's read-only endpoints. Every method issues a single GET, with a query
 * built from its arguments where it has one, and hands on the token of the CancellationTokenSource
 * it receives. That source must not be null, because its Token is read before the request is sent.
 * The CMS calls return a single member of the page, with null or an empty list in place of a
 * missing page.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Models.Help;
using Talvotor.API.Models.Posts;
using Talvotor.API.Models.Products;
using Talvotor.API.Models.Response;
using Talvotor.API.Services.Base;
using MvvmCross.Logging;

namespace Talvotor.API.Services.Products
{
    /// <summary>
    /// Offers (posts), their products, post categories and the help pages, on the products host,
    /// signed with OAuth like the favourites. Id lists are sent comma-separated.
    /// </summary>
    public class ProductsService : BaseService, IProductsService
    {
        public override Uri Host => new(ApiSettings.ProductsHost);

        protected string POSTS = "/posts";
        protected string POST_CATEGORIES = "/posts/categories";
        protected string PRODUCTS = "/products";
        protected string FAQ = "/cms/faq";
        protected string TERMS = "/cms/terms";

        public ProductsService()
            : base(new OAuthConnectionService(), MvxLogHost.Default)
        { }

        /// <summary>
        /// Null id arrays become empty parameters such as "store_ids=" and are not left out;
        /// {"1","2"} is joined into "1,2" before being escaped like every other query value.
        /// </summary>
        public async Task<PostsResponse> GetPosts(int page, int pageSize, string[] storeIds, string[] categoriesIds, string[] categoryParentIds, CancellationTokenSource cancellationTokenSource) =>
            await Get<PostsResponse>(POSTS, new Dictionary<string, string>
            {
                {"page", page.ToString()},
                {"page_size", pageSize.ToString()},
                {"store_ids", string.Join(",", storeIds ?? Array.Empty<string>())},
                {"category_ids", string.Join(",", categoriesIds ?? Array.Empty<string>())},
                {"category_parent_ids", string.Join(",", categoryParentIds ?? Array.Empty<string>())}
            }, cancellationToken: cancellationTokenSource.Token);

        /// <summary>
        /// The id is escaped, so one that contains "/" stays a single path segment.
        /// </summary>
        public async Task<Post> GetPostDetails(string postId, CancellationTokenSource cancellationTokenSource) =>
            await Get<Post>($"{POSTS}/{Uri.EscapeDataString(postId)}", cancellationToken: cancellationTokenSource.Token);

        /// <summary>
        /// A null set or store id is sent as an empty value.
        /// </summary>
        public async Task<ProductsResponse> GetPostProducts(string productsSetId, string storeId, int page, int pageSize, CancellationTokenSource cancellationTokenSource) =>
            await Get<ProductsResponse>(PRODUCTS, new Dictionary<string, string>
            {
                {"set_id", productsSetId},
                {"store_id", storeId},
                {"page", page.ToString()},
                {"page_size", pageSize.ToString()}
            }, cancellationToken: cancellationTokenSource.Token);

        /// <summary>
        /// An int id needs no escaping.
        /// </summary>
        public async Task<Product> GetProductDetails(int productId, CancellationTokenSource cancellationTokenSource) =>
            await Get<Product>($"{PRODUCTS}/{productId}", cancellationToken: cancellationTokenSource.Token);

        public async Task<List<PostCategory>> GetCategories(CancellationTokenSource cancellationTokenSource) =>
            await Get<List<PostCategory>>(POST_CATEGORIES, cancellationToken: cancellationTokenSource.Token);

        /// <summary>
        /// An absent FAQ list comes back empty.
        /// </summary>
        public async Task<List<FaqItem>> GetFaqItems(CancellationTokenSource cancellationTokenSource) =>
            (await Get<CmsPage>(FAQ, cancellationToken: cancellationTokenSource.Token))?.FaqArray ?? new List<FaqItem>();

        /// <summary>
        /// A null page, or a page without Content, gives null.
        /// </summary>
        public async Task<string> GetTerms(CancellationTokenSource cancellationTokenSource) =>
            (await Get<CmsPage>(TERMS, cancellationToken: cancellationTokenSource.Token))?.Content;
    }
}
