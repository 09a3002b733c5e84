/*
 * Coupon kinds are numbered from 1, so a default zero value matches no member.
 */
namespace Talvotor.API.Models.Coupons
{
    public enum CouponType
    {
        OneTime = 1,
        MultiTime,
        Group
    }
}
