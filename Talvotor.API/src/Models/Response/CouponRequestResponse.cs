/*
 * Reply to a coupon request: a win flag, balance and charge as doubles, and a list of coupon
 * entries each made of a key and a message.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Talvotor.API.Models.Response
{
    public class CouponRequestResponse
    {
        public bool Win { get; set; }
        public double Balance { get; set; }
        public double Charge { get; set; }
        public List<CouponRequestCouponData> Coupons { get; set; }
    }

    public class CouponRequestCouponData
    {
        public string Key { get; set; }
        public string Message { get; set; }
    }
}
