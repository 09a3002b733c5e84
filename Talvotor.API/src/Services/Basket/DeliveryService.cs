/*
 * Fetches delivery data from the products host: a region's pickup shops and the zone shipping
 * price for a street address. Both calls go through the inherited Get, which takes a relative
 * path, a parameter dictionary and the token of the caller's cancellation source.
 */
using Talvotor.API.Models.Basket;
using Talvotor.API.Services.Base;
using MvvmCross.Logging;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace Talvotor.API.Services.Basket
{
	public class DeliveryService : BaseService, IDeliveryService
	{
		public override Uri Host => new Uri(ApiSettings.ProductsHost);

		public DeliveryService() : base(ConnectionService, MvxLogHost.Default)
		{
		}

        static IConnectionService ConnectionService => new ConnectionService();

		/// <summary>
		/// The region id travels in the path, so the parameter dictionary stays empty. A null
		/// result becomes an empty list, so callers can enumerate it without a null check.
		/// </summary>
		public async Task<IEnumerable<ShopItem>> GetPickpoints(int regionId, CancellationTokenSource cancellationTokenSource)
		{
			var parameters = new Dictionary<string, string>();
			var result = await Get<ShopsListModel>($"/shops/list/region/{regionId}", parameters, cancellationToken: cancellationTokenSource.Token);

			if (result is not null)
			{
				return result.Items;
			}
			else
			{
				return new List<ShopItem>();
			}
			
		}

		public async Task<DeliveryPriceModel?> GetDeliveryPrice(string street, string house, int regionId, CancellationTokenSource cancellationTokenSource)
		{
			var parameters = new Dictionary<string, string>()
			{
				{"address[street]", street },
				{"search[house]", house },
				{"address[region_id]", regionId.ToString() }
			};

            // Only this call gets the Authorization header, which AddBearerToken attaches to this
            // single request.
            return await Get<DeliveryPriceModel?>("/shipping/get-zone-shipping-price/", parameters, cancellationToken: cancellationTokenSource.Token, addRequestCustomization: AddBearerToken);
        }

        private void AddBearerToken(HttpRequestMessage message)
        {
            message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", ApiSettings.ApiToken);
        }
    }
}
