/*
 * Contract for posts and their products, product details, post categories, FAQ items and the terms
 * text. Every call takes a CancellationTokenSource.
 */
using Talvotor.API.Models.Help;
using Talvotor.API.Models.Posts;
using Talvotor.API.Models.Products;
using Talvotor.API.Models.Response;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Talvotor.API.Services.Products
{
    public interface IProductsService
    {
        /// <summary>
        /// Paged by page and pageSize, and narrowed by arrays of store, category and
        /// parent-category ids.
        /// </summary>
        Task<PostsResponse> GetPosts(int page, int pageSize, string[] storeIds, string[] categoriesIds, string[] categoryParentIds, CancellationTokenSource cancellationTokenSource);
        Task<Post> GetPostDetails(string postId, CancellationTokenSource cancellationTokenSource);
        /// <summary>
        /// A post's products are fetched through its products-set id for one store, paged the same
        /// way.
        /// </summary>
        Task<ProductsResponse> GetPostProducts(string productsSetId, string storeId, int page, int pageSize, CancellationTokenSource cancellationTokenSource);
        Task<Product> GetProductDetails(int productId, CancellationTokenSource cancellationTokenSource);
        Task<List<PostCategory>> GetCategories(CancellationTokenSource cancellationTokenSource);
        Task<List<FaqItem>> GetFaqItems(CancellationTokenSource cancellationTokenSource);
        Task<string> GetTerms(CancellationTokenSource cancellationTokenSource);
    }
}
