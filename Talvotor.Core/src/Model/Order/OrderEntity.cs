/*
 * Order data assembled for submission: customer and contact details, payment type, basket items,
 * the delivery choice, the pickup service, coupons and a mobile platform string. Unlike
 * BasketOrderBundle, Items is public here, and delivery is grouped in a DeliveryEntity whose Cost
 * is a double.
 */
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Coupons;
using Talvotor.API.Models.CRM;
using Talvotor.Core.Model.Order.Delivery;

namespace Talvotor.Core.Model.Order;

public class OrderEntity
{
    public string OrderId { get; set; }
    public string CustomerId { get; set; }
    public decimal BonusUsed { get; set; }

    public string Name { get; set; }
    public string Phone { get; set; }
    public string Email { get; set; }
    public string Comment { get; set; }

    public PaymentType PaymentType { get; set; }

    public IEnumerable<BasketItem> Items { get; set; }

    public DeliveryEntity Delivery { get; set; }
    public DeliveryServiceModel PickupDeliveryService { get; set; }

    public List<Coupon> ApplyCoupons { get; set; }

    public string MobilePlatform { get; set; }
}
