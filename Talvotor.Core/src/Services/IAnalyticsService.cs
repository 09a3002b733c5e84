/*
 * Declares one call per shop event, each taking the AnalyticsProduct values involved; the user
 * calls take ids and contact details instead.
 */
using Talvotor.Core.Model.Analytics;

namespace Talvotor.Core.Services;

/// <summary>
/// Shop analytics events raised by the view models and services.
/// </summary>
public interface IAnalyticsService
{
    void OnAddToBasketEvent(AnalyticsProduct product);
    void OnDeleteFromBasketEvent(AnalyticsProduct product);
    void OnClickProductEvent(AnalyticsProduct product);
    void OnShowProductsInCategoryEvent(IEnumerable<AnalyticsProduct> products);
    /// <summary>
    /// totalPrice is a double here, not a decimal like the order sums.
    /// </summary>
    void OnPurchaseEvent(IEnumerable<AnalyticsProduct> products, double totalPrice);
    void OnShowProductDetail(AnalyticsProduct product);
    void OnAddToFavouritesEvent(AnalyticsProduct product);
    void OnDeleteFromFavouritesEvent(AnalyticsProduct product);
    void OnShowCart(IEnumerable<AnalyticsProduct> products);
    void OnEmptyBasket();
    void OnUpdateBusketItems(IEnumerable<AnalyticsProduct> product);
    void OnAuth(string customerid);
    /// <summary>
    /// Carries the SMS and email consent flags along with the contact details.
    /// </summary>
    void OnRegistration(string customerId, string email, string mobilePhone, string cityId, bool isAgreeSms, bool isAgreeEmail);
    void SetUser(string userId);
}
