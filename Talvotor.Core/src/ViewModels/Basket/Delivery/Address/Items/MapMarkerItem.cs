/*
 * Adds latitude and longitude so an address can be placed on a map.
 */
namespace Talvotor.Core.ViewModels.Basket.Delivery.Address.Items;

public class MapMarkerItem : AddressEntity
{
    public double Latitude { get; set; }
    public double Longitude { get; set; }
}
