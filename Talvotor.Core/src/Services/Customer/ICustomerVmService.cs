/*
 * Declares customer calls around an order: the bonus balance, a transaction preview, placing the
 * order, and deleting the profile.
 */
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Coupons;
using Talvotor.API.Models.Customer;

namespace Talvotor.Core.Services.Customer;

public interface ICustomerVmService
{
    Task<decimal> GetBonusBalance(string customerId);
    /// <summary>
    /// Both order calls give shop the same default value.
    /// </summary>
    Task<CustomerTransactionPreview> PreviewTransaction(string orderId, string customerId, bool useBonus, IEnumerable<BasketItem> items, IEnumerable<Coupon> coupons, string shop = "www.talvotor.kz");
    Task<CustomerOrder> MakeCustomerOrder(string orderId, string customerId, decimal bonusUsed, IEnumerable<BasketItem> items, List<Coupon> coupons = null, string shop = "www.talvotor.kz");
    Task<bool> DeleteProfile(string customerId, CancellationTokenSource cancellationTokenSource);
}
