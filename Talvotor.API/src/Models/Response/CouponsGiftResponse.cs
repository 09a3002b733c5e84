/*
 * Pairs requestable gift entries with a list of coupons in one response.
 */
using Talvotor.API.Models.Coupons;
using System.Collections.Generic;

namespace Talvotor.API.Models.Response
{
    public class CouponsGiftResponse
    {
        public List<CouponGift> RequestableLps { get; set; }
        public List<Coupon> Coupons { get; set; }
    }
}
