/*
 * Turns basket items, offer products and catalogue search results into AnalyticsProduct records,
 * all built by one Create helper.
 */
using Talvotor.API.Model.Analytics;
using Talvotor.API.Models.Basket;
using Talvotor.Core.Model.Analytics;
using Talvotor.Core.ViewModels.Basket.Items;
using Talvotor.Core.ViewModels.Catalogue.Items;
using Talvotor.Core.ViewModels.Offers.OfferProducts.Items;

namespace Talvotor.Core.Extensions;

/// <summary>
/// Maps shop items to analytics products: categories by level, context as its type name.
/// </summary>
public static class AnalyticsExtensions
{
    public static AnalyticsProduct ToAnalyticsProduct(this BasketItem item) =>
        Create(item.Id, item.Name, item.Price, item.Quantity, item.Categories, item.ItemContext);

    /// <summary>
    /// Offer products count as quantity 1, and their BasketId serves as the product id.
    /// </summary>
    public static AnalyticsProduct ToAnalyticsProduct(this OfferProductItemVm item) =>
        Create(item.BasketId, item.Title, item.Price, 1, item.Categories, item.ItemContext);

    /// <summary>
    /// ToList runs the mapping at once rather than on each enumeration.
    /// </summary>
    public static IEnumerable<AnalyticsProduct> ToAnalyticsProducts(this IEnumerable<BasketItemVM> items) =>
        items.Select(item => item.BasketItem.ToAnalyticsProduct()).ToList();

    public static IEnumerable<AnalyticsProduct> ToAnalyticsProducts(this IEnumerable<OfferProductItemVm> items) =>
        items.Select(item => item.ToAnalyticsProduct()).ToList();

    /// <summary>
    /// Search results carry no price here: they get price 0, quantity 1, and the category id as the
    /// product id.
    /// </summary>
    public static IEnumerable<AnalyticsProduct> ToAnalyticsProducts(this IEnumerable<CatalogueSearchItemVM> items) =>
        items.Select(item => Create(item.CategoryId, item.Name, 0, 1, item.Categories, item.ItemContext)).ToList();

    /// <summary>
    /// Only the first three categories are kept, and a null or shorter list leaves the rest null.
    /// The price is converted from decimal to double. A null context leaves both context fields
    /// null.
    /// </summary>
    private static AnalyticsProduct Create(string id, string name, decimal price, double quantity, List<string> categories, ProductItemContext context) => new()
    {
        Id = id,
        Name = name,
        Price = (double)price,
        Quantity = quantity,
        Category1 = categories?.ElementAtOrDefault(0),
        Category2 = categories?.ElementAtOrDefault(1),
        Category3 = categories?.ElementAtOrDefault(2),
        Context = context?.ContextType.ToString(),
        ContextData = context?.ContextMessage
    };
}
