/*
 * Implements IAnalyticsService with empty bodies, so every event, user identification and
 * registration call is accepted and discarded without anything being recorded or sent.
 */
using Talvotor.Core.Model.Analytics;
using Talvotor.Core.Services;

namespace Talvotor.Android.Services.Mock;

public class MockAnalyticsService : IAnalyticsService
{
    public void OnAddToBasketEvent(AnalyticsProduct product)
    {
    }

    public void OnDeleteFromBasketEvent(AnalyticsProduct product)
    {
    }

    public void OnClickProductEvent(AnalyticsProduct product)
    {
    }

    public void OnShowProductsInCategoryEvent(IEnumerable<AnalyticsProduct> products)
    {
    }

    /// <summary>
    /// The total price is dropped along with the products.
    /// </summary>
    public void OnPurchaseEvent(IEnumerable<AnalyticsProduct> products, double totalPrice)
    {
    }

    public void OnShowProductDetail(AnalyticsProduct product)
    {
    }

    public void OnAddToFavouritesEvent(AnalyticsProduct product)
    {
    }

    public void OnDeleteFromFavouritesEvent(AnalyticsProduct product)
    {
    }

    public void OnShowCart(IEnumerable<AnalyticsProduct> products)
    {
    }

    public void OnEmptyBasket()
    {
    }

    public void OnUpdateBusketItems(IEnumerable<AnalyticsProduct> product)
    {
        
    }

    public void OnAuth(string customerid)
    {
        
    }

    /// <summary>
    /// The registration details, including email and phone, are received and not stored or
    /// forwarded.
    /// </summary>
    public void OnRegistration(string customerId, string email, string mobilePhone, string cityId, bool isAgreeSms, bool isAgreeEmail)
    {
        
    }

    public void SetUser(string userId)
    {
        
    }
}
