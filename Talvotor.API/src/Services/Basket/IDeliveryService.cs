/*
 * Contract for delivery options in a region: listing pickup points and pricing delivery to a
 * street and house. Callers pass a CancellationTokenSource rather than a token.
 */
using Talvotor.API.Models.Basket;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Talvotor.API.Services.Basket
{
    public interface IDeliveryService
    {
        Task<IEnumerable<ShopItem>> GetPickpoints(int regionId, CancellationTokenSource cancellationTokenSource);
        Task<DeliveryPriceModel> GetDeliveryPrice(string street, string house, int regionId, CancellationTokenSource cancellationTokenSource);
    }
}
