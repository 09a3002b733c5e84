using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Catalogue;

namespace Talvotor.API.Services.Basket
{
    /// <summary>
    /// The basket of this device (ApiSettings.DeviceToken), holding catalogue products.
    /// </summary>
    public interface IBasketService
    {
        /// <summary>
        /// True when no version is known yet or the server's basket has another version.
        /// </summary>
        Task<bool> IsNeedToLoad(string versionId, CancellationToken cancellationToken);
        Task<BasketModel> GetBasket(CancellationToken cancellationToken);
        Task AddProductToBasket(string groupId, string productId);
        Task<ProductQuantity> BasketProductQuantity(string productId);
        Task DeleteBasketProduct(string productId);
        Task<BasketValidity> CheckBasketValidity(string versionId, CancellationToken cancellationToken);
        Task<BasketAmount> GetBasketSummaryAmount(CancellationToken cancellationToken);
        Task<ProductQuantity> ChangeQuantity(string productId, float quantity, CancellationToken cancellationToken);
        /// <summary>
        /// Total quantity of all items, for the basket badge.
        /// </summary>
        Task<int> GetQuantity();
        Task DeleteAllItems();
    }
}
