using Talvotor.API.Models.Catalogue;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talvotor.API.Services.Catalogue
{
    /// <summary>
    /// No method here accepts cancellation. For paging in LoadProductsInCategory with the default
    /// count of 10, the third page uses offset 20. After it, offset plus count gives 30 items
    /// requested in total.
    /// </summary>
    public interface ICatalogueService
    {
        /// <summary>
        /// Загрузка списка категорий по идентификатору категории. Если идентификатор не задан, то будет получен список с корневыми категориями
        /// </summary>
        /// <param name="categoryId">Идентификатор категории. Может быть в том числе null или пустой строкой</param>
        /// <returns>Список категорий</returns>
        Task<List<Category>> LoadCategories(string categoryId = null);

        /// <summary>
        /// Загрузка категории по идентификатору
        /// </summary>
        /// <param name="categoryId">Идентификатор категории</param>
        Task<Category> LoadCategoryById(string categoryId);

        /// <summary>
        /// Загрузка списка товаров в указанной категории.
        /// Если в указанной категории находятся другие категории, то они не попадут в результат выполнения метода.
        /// </summary>
        /// <param name="categoryId">Идентификатор категории. Может быть в том числе null</param>
        /// <param name="offset">
        /// Смещение с которого загружать список товаров.
        /// Например, для формирования первой страницы используется offset = 0, а суммарное количество итемов – offset + count
        /// </param>
        /// <param name="count">Количество итемов в списке</param>
        /// <param name="searchText">Поисковый запрос</param>
        /// <param name="filters">Фильтры</param>
        Task<List<Product>> LoadProductsInCategory(string categoryId, int offset = 0, int count = 10, string searchText = null, List<AppliedFilter> filters = null);

        /// <summary>
        /// Загрузка детальной информации по товару. В результат метода включены свойства, фильтры и изображения для товара
        /// </summary>
        /// <param name="groupId">Идентификатор группы товара</param>
        /// <param name="productId">Идентификатор товара</param>
        Task<ProductDetails> LoadProductDetails(string groupId, string productId);

        /// <summary>
        /// Takes many product ids in one call, unlike the single-product methods keyed by groupId
        /// and productId.
        /// </summary>
        Task<List<ProductCategoriesResult>> LoadProductCategoriesForIds(List<string> productIds);

        /// <summary>
        /// Загрузка краткой информации по товару: свойства и категории, в которые он входит.
        /// Для детальной информации по товару используйте метод LoadProductDetails
        /// </summary>
        /// <param name="groupId">Идентификатор группы товара</param>
        /// <param name="productId">Идентификатор товара</param>
        Task<Product> LoadProductShortInfo(string groupId, string productId);

        /// <summary>
        /// Загрузка списка товаров и/или категорий товаров по заданному поисковому запросу
        /// </summary>
        /// <param name="searchText">Текст поискового запроса</param>
        Task<List<SearchResult>> LoadAutocompletes(string searchText);

        /// <summary>
        /// Takes only a category id. The products call takes its filters back as a separate list of
        /// AppliedFilter.
        /// </summary>
        Task<List<Filter>> LoadFilters(string categoryId);
    }
}
