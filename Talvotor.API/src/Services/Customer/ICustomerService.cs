/*
 * Contract for a customer's bonus balance, transaction previews, placing orders, deleting the
 * profile and per-customer prices.
 */
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Coupons;
using Talvotor.API.Models.Customer;
using Talvotor.API.Models.Products;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Talvotor.API.Services.Customer
{
    public interface ICustomerService
    {
        Task<CustomerBalance> GetBalance(string customerId);
        /// <summary>
        /// Marked obsolete, so callers get a compiler warning. PreviewTransactionIm takes the same
        /// arguments plus a coupon list.
        /// </summary>
        [Obsolete]
        Task<CustomerTransactionPreview> PreviewTransaction(string orderId, string customerId, bool useBonus, IEnumerable<BasketItem> items, string shop = "www.musicstore.example");
        Task<CustomerTransactionPreview> PreviewTransactionIm(string orderId, string customerId, bool useBonus, IEnumerable<BasketItem> items, IEnumerable<Coupon> coupons, string shop = "www.musicstore.example");
        /// <summary>
        /// bonusUsed is a decimal amount here, while the preview calls take only a useBonus flag.
        /// The coupon list defaults to null.
        /// </summary>
        Task<CustomerOrder> MakeOrder(string orderId, string customerId, decimal bonusUsed, IEnumerable<BasketItem> items, List<Coupon> coupons = null, string shop = "www.musicstore.example");
        Task DeleteProfile(string customerId, CancellationToken cancellationToken = default);


        /// <returns>List of ProductPrice</returns>
        Task<List<ProductPrice>> GetCustomerPrices(string customerId, List<Models.Catalogue.Product> productItems, string shop = "www.bookstore.example");
        /// <summary>
        /// Overload for the Products model's Product. The one above takes the Catalogue model's
        /// Product, and both default to a different shop than the order calls.
        /// </summary>
        Task<List<ProductPrice>> GetCustomerPrices(string customerId, List<Models.Products.Product> productItems, string shop = "www.bookstore.example");
    }
}
