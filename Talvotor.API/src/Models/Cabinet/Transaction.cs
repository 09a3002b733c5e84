using Newtonsoft.Json;
using System;

namespace Talvotor.API.Models.Cabinet
{
    /// <summary>
    /// Purchase history entry; only the lottery flag and descriptions carry explicit JSON keys.
    /// </summary>
    public class Transaction
    {
        /// <summary>
        /// TransactionId is a long, so ids beyond the int range fit.
        /// </summary>
        public long TransactionId { get; set; }
        public DateTime Occurrence { get; set; }
        public string ShopKey { get; set; }
        public string ShopName { get; set; }

        public string ShopBrand { get; set; }

        /// <summary>
        /// Shop physical address
        /// </summary>
        public string ShopAddress { get; set; }

        public int ShopBrandId { get; set; }

        /// <summary>
        /// Charged amount of bonuses.
        /// </summary>
        public int BonusCharge { get; set; }

        /// <summary>
        /// Bonuses withdrawal.
        /// </summary>
        public int BonusWithdrawal { get; set; }

        /// <summary>
        /// Money totals are decimal, so cents add up without rounding drift.
        /// </summary>
        public decimal Total { get; set; }
        public decimal DiscountedTotal { get; set; }

        [JsonProperty("isLottery")]
        public bool IsLottery { get; set; }

        /// <summary>
        /// Init-only, yet still set during deserialization; the keys use a capital L prefix.
        /// </summary>
        [JsonProperty("LpDescription")]
        public string Description { get; init; }

        [JsonProperty("LpDescriptionFull")]
        public string FullDescription { get; init; }

        /// <summary>
        /// ExtraDescription has no attribute and binds by its property name.
        /// </summary>
        public string ExtraDescription { get; init; }
    }

    /// <summary>
    /// One line of a transaction, with both the initial price and the price actually paid.
    /// </summary>
    public class TransactionDetailsItem
    {
        /// <summary>
        /// Article
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// Item name
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// Initial price.
        /// </summary>
        public decimal InitialPrice { get; set; }

        /// <summary>
        /// Actual total price user paid.
        /// </summary>
        public decimal DiscountedPrice { get; set; }

        /// <summary>
        /// Shoping amount
        /// </summary>
        public int Quantity { get; set; }
    }
}
