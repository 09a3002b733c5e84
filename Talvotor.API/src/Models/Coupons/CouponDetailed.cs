/*
 * Maps a detailed coupon from JSON with explicit camelCase keys: owner, validity window, activity,
 * visibility and usage flags, a transaction id, descriptions, an image path and shop brands.
 */
using Newtonsoft.Json;
using System;

namespace Talvotor.API.Models.Coupons
{
    public class CouponDetailed
    {
        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("isActive")]
        public bool IsActive { get; set; }

        [JsonProperty("customerId")]
        public long CustomerId { get; set; }

        /// <summary>
        /// Begins and Ends are non-nullable, so a JSON null fails deserialization and an absent key
        /// leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty("begins")]
        public DateTime Begins { get; set; }

        [JsonProperty("ends")]
        public DateTime Ends { get; set; }

        [JsonProperty("couponType")]
        public string CouponType { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }

        [JsonProperty("isVisible")]
        public bool IsVisible { get; set; }

        /// <summary>
        /// Kept as a string, unlike the long ids in this class.
        /// </summary>
        [JsonProperty("transactionId")]
        public string TransactionId { get; set; }

        /// <summary>
        /// Binds to the JSON key lpId and is read as a long, separate from the string Key.
        /// </summary>
        [JsonProperty("lpId")]
        public long Id { get; set; }

        [JsonProperty("lpDescription")]
        public string Description { get; set; }

        [JsonProperty("imagePath")]
        public string ImagePath { get; set; }

        [JsonProperty("lpFullDescription")]
        public string FullDescription { get; set; }

        [JsonProperty("shopBrands")]
        public string ShopBrands { get; set; }

        [JsonProperty("isUsed")]
        public bool IsUsed { get; set; }

        [JsonProperty("isLottery")]
        public bool IsLottery { get; set; }
    }
}
