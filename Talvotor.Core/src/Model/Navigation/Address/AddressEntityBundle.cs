/*
 * Navigation payload for editing a delivery address: the entity, its list item, the mode, the
 * delivery type and the index it held in the source list. After construction only AddressEntity
 * stays writable.
 */
using Talvotor.Core.ViewModels.Basket.Delivery.Address.Items;
using Talvotor.Core.ViewModels.Basket.Enumerations;
using Talvotor.Core.ViewModels.Basket.Items;

namespace Talvotor.Core.Model.Navigation.Address;

public class AddressEntityBundle
{
    public AddressEntity AddressEntity { get; set; }
    public DeliveryAddressItemVM DeliveryAddressItem { get; init; }
    public DeliveryEntityMode DeliveryEntityMode { get; init; }
    public DeliveryType DeliveryType { get; init; }
    public int OriginalEntityIndex { get; init; }
}
