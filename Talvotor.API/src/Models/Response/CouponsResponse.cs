/*
 * Wraps a list of coupons as one response object.
 */
using Talvotor.API.Models.Coupons;
using System.Collections.Generic;

namespace Talvotor.API.Models.Response
{
    public class CouponsResponse
    {
        public List<Coupon> Coupons { get; set; }
    }
}
