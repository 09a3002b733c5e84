/*
 * Carries the basket checkout state from screen to screen as a plain object: prices, contact data,
 * the delivery choice and coupons.
 */
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Coupons;
using Talvotor.Core.ViewModels.Basket.Delivery.Address.Items;

namespace Talvotor.Core.Model.Bundle;

public class BasketOrderBundle
{
    public decimal Price { get; set; }
    public decimal BonusUsed { get; set; }
    public decimal TotalPrice { get; set; }
    /// <summary>
    /// Internal, so unlike the other members it is not visible outside the assembly.
    /// </summary>
    internal IEnumerable<BasketItem> Items { get; set; }
    public string Address { get; set; }
    /// <summary>
    /// A whole-number delivery price, unlike the decimal amounts above.
    /// </summary>
    public int DeliveryPrice { get; set; }
    public bool IsPickup { get; set; }

    public string Name { get; set; }
    public string Phone { get; set; }
    public string Email { get; set; }
    public string Comment { get; set; }
    public AddressEntity AddressEntity { get; set; }

    public DeliveryServiceModel PickupDeliveryService { get; set; }

    public List<Coupon> ApplyCoupons { get; set; }
}
