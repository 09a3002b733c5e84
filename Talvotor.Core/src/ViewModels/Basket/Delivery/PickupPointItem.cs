using Talvotor.API.Models.Basket;
using Talvotor.Core.ViewModels.Basket.Delivery.Address.Items;

namespace Talvotor.Core.ViewModels.Basket.Delivery;

/// <summary>
/// Pickup point of a delivery service, with its map position. Saved with the pickup addresses.
/// </summary>
public class PickupPointItem : MapMarkerItem
{
    public string Schedule { get; set; }
    public bool IsTastamat { get; set; }
    public DeliveryServiceModel DeliveryService { get; set; }
}
