/*
 * Each member reports one user event to Mindbox, with products already mapped to AnalyticsProduct.
 */
using Talvotor.Core.Model.Analytics;

namespace Talvotor.Core.Services.AnalyticsService;

/// <summary>
/// Mindbox operations that the shop analytics forwards.
/// </summary>
public interface IMindboxAnalytics
{
    void AddToBasket(AnalyticsProduct product);
    void DeleteFromBasket(AnalyticsProduct product);
    void Auth(string customerId);
    void AddToFavourites(AnalyticsProduct product);
    void DeleteFromFavourites(AnalyticsProduct product);
    void EmptyBasket();
    /// <summary>
    /// Registration sends the customer id, contacts, city and both consent flags in a single call.
    /// </summary>
    void Registration(string customerId, string email, string phone, string cityId, bool isAgreeSms, bool isAgreeEmail);
    void ShowCategory(string categoryId);
    void ShowProduct(string productId);
    /// <summary>
    /// Takes the whole basket content at once, unlike the per-item add and delete.
    /// </summary>
    void UpdateBasket(IEnumerable<AnalyticsProduct> products);
}
