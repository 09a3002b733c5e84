namespace Talvotor.Core.ViewModels.Coupons;

/// <summary>
/// Kind of coupon as the screens tell them apart (not the API's distribution type).
/// </summary>
public enum CouponType
{
    Promo,
    Contest,
    Gift,
    Universal
}
