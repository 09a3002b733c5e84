/*
 * Fetches coupons and coupon requests from the cabinet service and wraps coupon models in
 * CouponItemVm items. Most calls pass the stored customer token and device id from AppSettings;
 * GetCoupon passes only the coupon id. Every method catches connection errors and other errors
 * separately and reports them to base-class handlers. In all those cases, and whenever the service
 * returns null, the method returns null.
 */
using Talvotor.API.Exceptions;
using Talvotor.API.Models.Response;
using System.Linq;
using Talvotor.API.Services.Cabinet;
using MvvmCross;
using Talvotor.Core.ViewModels.Base.Services;
using Talvotor.Core.ViewModels.Coupons.Items;
using System.Threading.Tasks;
using System.Threading;
using System;
using System.Collections.Generic;

namespace Talvotor.Core.Services.Coupons
{
	public class CouponsVmService : BaseVMService, ICouponsVmService
	{
		/// <summary>
		/// Resolved once when the instance is created and reused by every method.
		/// </summary>
		private ICabinetService _cabinetApiService = Mvx.IoCProvider.Resolve<ICabinetService>();

		public async Task<List<CouponItemVm>> GetActiveCoupons(CancellationTokenSource cancellationTokenSource)
		{
			try
			{
				var coupons = await _cabinetApiService.GetCoupons(AppSettings.CustomerToken, AppSettings.DeviceId, cancellationTokenSource);

				// A null list from the service is passed on as null instead of an empty list.
				if(coupons != null)
					return coupons.Select(coupon => new CouponItemVm(coupon)).ToList();
			}
			catch (ConnectionException ex)
			{
				OnConnectionException(ex);
			}
			catch (Exception e)
			{
				OnException(e);
			}

			return null;
		}

		public async Task<CouponItemVm> GetCoupon(string couponId, CancellationTokenSource cancellationTokenSource)
		{
			try
			{
				var coupon = await _cabinetApiService.GetCoupon(couponId, cancellationTokenSource);

				if (coupon != null)
					return new CouponItemVm(coupon);
			}
			catch (ConnectionException ex)
			{
				OnConnectionException(ex);
			}
			catch (Exception e)
			{
				OnException(e);
			}

			return null;
		}

		public async Task<List<CouponItemVm>> GetGiftCoupons(string shopKey, CancellationTokenSource cancellationTokenSource)
		{
			try
			{
				var coupons = await _cabinetApiService.GetGiftCoupons(AppSettings.CustomerToken, AppSettings.DeviceId, shopKey, cancellationTokenSource);

				if (coupons != null)
					return coupons.Select(coupon => new CouponItemVm(coupon)).ToList();
			}
			catch (ConnectionException ex)
			{
				OnConnectionException(ex);
			}
			catch (Exception e)
			{
				OnException(e);
			}

			return null;
		}

		public async Task<List<CouponItemVm>> GetArchivedCoupons(CancellationTokenSource cancellationTokenSource)
		{
			try
			{
				var coupons = await _cabinetApiService.GetArchivedCoupons(AppSettings.CustomerToken, AppSettings.DeviceId, cancellationTokenSource);

				if (coupons != null)
				{
					// Marks items built from this call as archived, which distinguishes them from
					// items returned by GetActiveCoupons.
					return coupons.Select(coupon => new CouponItemVm(coupon)
					{
						IsArchived = true
					})
					.ToList();
				}
			}
			catch (ConnectionException ex)
			{
				OnConnectionException(ex);
			}
			catch (Exception e)
			{
				OnException(e);
			}

			return null;
		}

		public async Task<CouponRequestResponse> CouponRequest(string shopKey, CancellationTokenSource cancellationTokenSource)
		{
			try
			{
				// Only the token is forwarded here, whereas the list methods pass the whole
				// CancellationTokenSource.
				var response = await _cabinetApiService.CouponRequest(AppSettings.CustomerToken, AppSettings.DeviceId, shopKey, cancellationTokenSource.Token);

				return response;
			}
			catch (ConnectionException ex)
			{
				OnConnectionException(ex);
			}
			catch (Exception e)
			{
				OnException(e);
			}

			return null;
		}

		public async Task<CouponRequestResponse> CouponGiftRequest(string lpId, CancellationTokenSource cancellationTokenSource)
		{
			try
			{
				// lpId takes the place that shopKey has in CouponRequest. The response is returned
				// as it comes back from the service, without wrapping.
				var response = await _cabinetApiService.CouponGiftRequest(AppSettings.CustomerToken, AppSettings.DeviceId, lpId, cancellationTokenSource.Token);

				return response;
			}
			catch (ConnectionException ex)
			{
				OnConnectionException(ex);
			}
			catch (Exception e)
			{
				OnException(e);
			}

			return null;
		}
	}
}
