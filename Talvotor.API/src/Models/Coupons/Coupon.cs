/*
 * Holds a coupon summary: Description, FullDescription and IsLottery read the JSON keys
 * lpDescription, lpFullDescription and isLottery, and the other properties bind by their own
 * names.
 */
using Newtonsoft.Json;
using System;

namespace Talvotor.API.Models.Coupons
{
    public class Coupon
    {
        public string Key { get; set; }
        /// <summary>
        /// Typed as the CouponType type, which is distinct from the string CouponType property
        /// below.
        /// </summary>
        public CouponType CouponDistributionType { get; set; }
        public string CouponType { get; set; }
        [JsonProperty("lpDescription")]
        public string Description { get; set; }
        [JsonProperty("lpFullDescription")]
        public string FullDescription { get; set; }
        public DateTime Begins { get; set; }
        public DateTime Ends { get; set; }
        public string ShopBrands { get; set; }
        public bool IsUsed { get; set; }
        public string ImagePath { get; set; }

        [JsonProperty("isLottery")]
        public bool IsLottery { get; set; }
    }
}
