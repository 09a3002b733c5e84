/*
 * Basket operations for view models: load items, add products, change their quantity or delete
 * them, check a basket version, get the total amount and place orders from two kinds of request.
 */
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Catalogue;
using Talvotor.API.Models.CRM2;
using Talvotor.Core.Model.Order;
using Talvotor.Core.ViewModels.Basket.Items;
using MvvmCross.ViewModels;

namespace Talvotor.Core.Services.Basket;

public interface IBasketVmService
{
    BasketModel LoadedBasket { get; }
    /// <summary>
    /// The version id is optional and may be null.
    /// </summary>
    Task<MvxObservableCollection<BasketItemVM>> LoadItemsIfNeeded(string basketVersionId = null);
    /// <summary>
    /// The quantity arrives here as a string, while ChangeQuantityTo takes a float.
    /// </summary>
    Task<bool> AddProductToBasket(string quantity, string productId);
    Task<float?> BasketProductQuantity(string productId);
    Task<bool> DeleteItem(string productId);
    Task<bool> IsBasketValid(string versionId, CancellationToken token);
    Task<decimal> LoadBasketSummaryAmount();
    Task<ProductQuantity> ChangeQuantityTo(string productId, float quantity);
    Task<OrderCreatedResult> CreateOrder2(CreateOrderRequest order, CancellationToken? cancellationToken = null);
    Task<OrderCreatedResult> CreateOrder(OrderEntity orderEntity, CancellationToken? cancellationToken = null);
}
