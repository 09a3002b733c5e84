/*
 * Converts address and delivery data between the app's entities and the shapes that orders and the
 * CRM use. Addresses pass through SimpleAddress: the street-and-building text is split from its
 * end, an explicit city wins over the parsed one, and the result fills a DeliveryAddress.
 */
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.CRM;
using Talvotor.Core.Model.Order.Delivery;
using Talvotor.Core.Models;
using Talvotor.Core.ViewModels.Basket.Delivery.Address.Items;

namespace Talvotor.Core.Extensions;

public static class AddressExtensions
{
    /// <summary>
    /// Splits a geocoder address "country, city, street, house" from the end: the last part is the
    /// house, the one before it the street, the one before that the city.
    /// </summary>
    public static SimpleAddress ToSimpleAddress(this string address)
    {
        // A null address gives no parts, and blank parts are dropped, so "Kazakhstan, Almaty, Abay
        // ave, 10" gives House "10", Street "Abay ave", City "Almaty".
        var parts = (address ?? string.Empty).Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
        // With only "Abay ave, 10", City reads index -1 and gets null, because ElementAtOrDefault
        // returns the default when out of range.
        return new SimpleAddress
        {
            House = parts.ElementAtOrDefault(parts.Length - 1),
            Street = parts.ElementAtOrDefault(parts.Length - 2),
            City = parts.ElementAtOrDefault(parts.Length - 3)
        };
    }

    public static SimpleAddress ToSimpleAddress(this AddressEntity address)
    {
        var simpleAddress = address.StreetAndBuilding.ToSimpleAddress();
        // The entity's City overrides the parsed city; the parsed city stays only when City is
        // null.
        simpleAddress.City = address.City ?? simpleAddress.City;
        return simpleAddress;
    }

    public static OrderDelivery ToOrderDelivery(this DeliveryEntity delivery) => new()
    {
        Code = delivery.IsPickup ? OrderDelivery.PickupCode : OrderDelivery.DeliveryCode,
        Cost = delivery.Cost
    };

    /// <summary>
    /// A null service maps to null instead of failing on its members.
    /// </summary>
    public static OrderDeliveryService ToCrmService(this DeliveryServiceModel service) =>
        service == null ? null : new() { Code = service.Code, Name = service.Name };

    public static DeliveryAddress ToDeliveryAddress(this AddressEntity address)
    {
        var simpleAddress = address.ToSimpleAddress();
        // A Floor that is null, empty or not an integer becomes 0.
        return new()
        {
            City = simpleAddress.City,
            Street = simpleAddress.Street,
            Building = simpleAddress.House,
            Flat = address.Flat,
            Floor = int.TryParse(address.Floor, out var floor) ? floor : 0
        };
    }
}
