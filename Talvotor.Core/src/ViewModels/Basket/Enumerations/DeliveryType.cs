/*
 * How an order reaches the customer: pickup or courier.
 */
namespace Talvotor.Core.ViewModels.Basket.Enumerations;

public enum DeliveryType
{
    Pickup,
    Courier
}
