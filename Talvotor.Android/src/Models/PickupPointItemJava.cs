using Talvotor.API.Models.Basket;

namespace Talvotor.Android.Models;

/// <summary>
/// The data of a pickup point that a map placemark carries in its UserData, which takes Java objects only.
/// </summary>
public class PickupPointItemJava : Java.Lang.Object
{
    public DeliveryServiceModel? DeliveryService { get; set; }

    public string? Schedule { get; set; }

    public bool IsTastamat { get; set; }

    public string? StreetAndBuilding { get; set; }
}
