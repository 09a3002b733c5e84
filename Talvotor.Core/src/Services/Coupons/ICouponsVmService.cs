/*
 * Declares coupon reads and requests for the coupon screens: active, archived and gift lists, one
 * coupon by id, and requests by shop key or by lpId. Reads come back as CouponItemVm, requests as
 * CouponRequestResponse.
 */
using Talvotor.API.Models.Response;
using Talvotor.Core.ViewModels.Coupons.Items;

namespace Talvotor.Core.Services.Coupons
{
    public interface ICouponsVmService
    {
        Task<List<CouponItemVm>> GetActiveCoupons(CancellationTokenSource cancellationTokenSource);
        Task<CouponItemVm> GetCoupon(string couponId, CancellationTokenSource cancellationTokenSource);
        Task<List<CouponItemVm>> GetGiftCoupons(string shopKey, CancellationTokenSource cancellationTokenSource);
        Task<List<CouponItemVm>> GetArchivedCoupons(CancellationTokenSource cancellationTokenSource);
        Task<CouponRequestResponse> CouponRequest(string shopKey, CancellationTokenSource cancellationTokenSource);
        Task<CouponRequestResponse> CouponGiftRequest(string lpId, CancellationTokenSource cancellationTokenSource);
    }
}
