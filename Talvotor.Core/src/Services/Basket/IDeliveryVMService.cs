/*
 * Finds pickup points by region name, region ids, transliterated city names and delivery prices
 * for addresses.
 */
using Talvotor.Core.ViewModels.Basket.Delivery;

namespace Talvotor.Core.Services.Basket
{
    public interface IDeliveryVMService
    {
        Task<IEnumerable<PickupPointItem>> GetPickpoints(string regionName);
        int GetRegionId(string region);
        string GetTranslit(string cityName);
        Task<int> GetDeliveryPrice(string street, string house, int regionId);
    }
}
