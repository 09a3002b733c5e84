/*
 * The chosen delivery option: its cost, the target address and whether it is a pickup.
 */
using Talvotor.Core.ViewModels.Basket.Delivery.Address.Items;

namespace Talvotor.Core.Model.Order.Delivery;

public class DeliveryEntity
{
    public double Cost { get; set; }
    public AddressEntity Address { get; set; }
    public bool IsPickup { get; set; }
}
