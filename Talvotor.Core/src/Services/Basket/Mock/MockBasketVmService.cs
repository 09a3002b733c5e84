/*
 * Test double for the basket service. It creates a real BasketVmService and forwards most calls to
 * it. Order creation always reports success with a fixed order id, and adding a product always
 * reports false.
 */
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Catalogue;
using Talvotor.API.Models.CRM2;
using Talvotor.Core.Model.Order;
using MvvmCross.ViewModels;
using Talvotor.Core.ViewModels.Basket.Items;

namespace Talvotor.Core.Services.Basket.Mock
{
    internal class MockBasketVmService : IBasketVmService
    {
        /// <summary>
        /// Created in the constructor and never replaced, so basket state, LoadedBasket included,
        /// comes from the real service.
        /// </summary>
        private BasketVmService _realService;

        public BasketModel? LoadedBasket => _realService.LoadedBasket;

        public MockBasketVmService()
        {
            _realService = new BasketVmService();
        }

        public Task<float?> BasketProductQuantity(string productId)
        {
            return _realService.BasketProductQuantity(productId);
        }

        public Task<ProductQuantity> ChangeQuantityTo(string productId, float quantity)
        {
            return _realService.ChangeQuantityTo(productId, quantity);
        }

        public async Task<OrderCreatedResult> CreateOrder2(CreateOrderRequest order, CancellationToken? cancellationToken = null)
        {
            // The request is ignored and no network call is made; Task.FromResult returns an
            // already completed task with the fixed success result.
            return await Task.FromResult(new OrderCreatedResult() { ErrorMessage = string.Empty, Success = true, OrderId = 22345678 });
        }

        public async Task<OrderCreatedResult> CreateOrder(OrderEntity orderEntity, CancellationToken? cancellationToken = null)
        {
            // Same fixed success as CreateOrder2; the order entity is never read.
            return await Task.FromResult(new OrderCreatedResult() { ErrorMessage = string.Empty, Success = true, OrderId = 22345678 });
        }

        public Task<bool> DeleteItem(string productId)
        {
            return _realService.DeleteItem(productId);
        }

        public Task<bool> IsBasketValid(string versionId, CancellationToken token)
        {
            return _realService.IsBasketValid(versionId, token);
        }

        public Task<decimal> LoadBasketSummaryAmount()
        {
            return _realService.LoadBasketSummaryAmount();
        }

        public Task<MvxObservableCollection<BasketItemVM>> LoadItemsIfNeeded(string basketVersionId = null)
        {
            return _realService.LoadItemsIfNeeded(basketVersionId);
        }

        public Task<bool> AddProductToBasket(string groupId, string productId)
        {
            // Returns false without calling the real service, so the basket is never changed
            // through this path.
            return Task.FromResult(false);
        }
    }
}
