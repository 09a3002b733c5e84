using System.Collections.Generic;
using System.Linq;
using Talvotor.API.Helpers;
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Coupons;
using Newtonsoft.Json;

namespace Talvotor.API.Models.Customer
{
    /// <summary>
    /// This is a different type from CRM2.Customer and CRM.Customer. The namespace decides which
    /// one a file gets.
    /// </summary>
    public class Customer
    {
        /// <summary>
        /// No attribute, so the JSON key must match "Ballance" as spelled, in any case.
        /// </summary>
        public Balance Ballance { get; set; }
    }

    public class Balance
    {
        public string Value { get; set; }
    }

    public class CustomerBalance
    {
        public string Balance { get; set; }
    }

    public class CustomerOrder
    {
        public string OrderId { get; set; }
    }

    public class CustomerTransactionPreview
    {
        public LoyaltySystem LS { get; set; }
        public Customer Customer { get; set; }
        
        /// <summary>
        /// Null whenever LS or any level below it is null. JsonIgnore keeps both shortcuts out of
        /// serialized output.
        /// </summary>
        [JsonIgnore] public List<Coupon> AvailableCoupons => LS?.AvailableCoupons?.Coupons;
        [JsonIgnore] public List<Coupon> AppliedCoupons => LS?.Sale?.Coupons;
    }

    public class Item
    {
        /// SKU if sku not found SAP itemDetails, must be number in SAP bd
        public string Id { get; set; }

        /// Old price if this smaller than new price there is no discounts on the SKU 
        public string Price { get; set; }

        /// Price after applied promotions on thу item 
        public string NewPrice { get; set; }
        public Discount Discount { get; set; }
    }

    /// <summary>
    /// Information about a promotions on the item
    /// </summary>
    public class Discount
    {
        /// <summary>
        /// LP is filled through SingleOrArrayConverter. ActionId and ActionDescription read only
        /// its first entry, and are empty when there is none.
        /// </summary>
        [JsonConverter(typeof(SingleOrArrayConverter<LP>))]
        public List<LP> LP { get; set; }

        /// Promotion unique id
        public string ActionId => LP?.FirstOrDefault()?.Id ?? string.Empty;
        
        /// Promotion verbose name
        public string ActionDescription => LP?.FirstOrDefault()?.Description ?? string.Empty;
        
        /// Discount for this specific product calculated from old and new prices in percent or in currency
        public string Value { get; set; }
    }

    public class LP
    {
        public string Id { get; set; }
        public string Description { get; set; }
        public string ResultValue { get; set; }

        [JsonProperty("UsedCoupons")]
        public UsedCouponsObject UsedCouponsObject { get; set; }
        /// <summary>
        /// Null when the "UsedCoupons" wrapper is missing.
        /// </summary>
        [JsonIgnore] public List<Coupon> UsedCoupons => UsedCouponsObject?.Coupons;
    }

    public class UsedCouponsObject
    {
        [JsonProperty("Coupon")]
        [JsonConverter(typeof(SingleOrArrayConverter<Coupon>))]
        public List<Coupon> Coupons { get; set; }
    }

    public class LoyaltySystem
    {
        public Sale Sale { get; set; }
        public AvailableCoupons AvailableCoupons { get; set; }
    }

    public class AvailableCoupons
    {
        /// <summary>
        /// Here "Coupon" is read with the same converter that CouponsObject and
        /// UsedCouponsObject use.
        /// </summary>
        [JsonProperty("Coupon")]
        [JsonConverter(typeof(SingleOrArrayConverter<Coupon>))]
        public List<Coupon> Coupons { get; set; }
    }

    /// <summary>
    /// All amounts arrive as strings and are not parsed here.
    /// </summary>
    public class Sale
    {
        /// The sum only for product items with target promotions 
        public string TotalCheck { get; set; }
        
        /// Max sum allowed to payment for the basket 
        public string MaxBonusPayment { get; set; }

        /// The sum on the client bonus account 
        public string TotalBonus { get; set; }

        /// <summary>
        /// Filled through SingleOrArrayConverter, like the coupon lists.
        /// </summary>
        [JsonConverter(typeof(SingleOrArrayConverter<Item>))]
        public List<Item> Item { get; set; }

        [JsonProperty("Coupons")]
        public CouponsObject CouponsObject { get; set; }
        /// <summary>
        /// Reads through two levels, "Coupons" then "Coupon", and is null if either is missing.
        /// </summary>
        [JsonIgnore] public List<Coupon> Coupons => CouponsObject?.Coupons;
    }

    public class CouponsObject
    {
        [JsonProperty("Coupon")]
        [JsonConverter(typeof(SingleOrArrayConverter<Coupon>))]
        public List<Coupon> Coupons { get; set; }
    }

    /// <summary>
    /// Adds nothing to BasketItem. It exists only as a distinct type name.
    /// </summary>
    public class TransactionItem : BasketItem
    {
    }
}
