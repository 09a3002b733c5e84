/*
 * Posts a new order to the host taken from ApiSettings.Crm2Host at orders/create. Post receives a
 * callback that sets a Bearer Authorization header on each outgoing request message.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Models.CRM2;
using Talvotor.API.Services.Base;
using MvvmCross.Logging;

namespace Talvotor.API.Services.CRM2
{
	/// <summary>
	/// Creates orders in the separate order system, with its own host and a Bearer token.
	/// </summary>
	public class CRM2Service : BaseService, ICRM2Service
	{
		private const string OrderCreateRequestPath = "orders/create";

		public CRM2Service()
		{
		}

		/// <summary>
		/// A new Uri is built on each read of Host.
		/// </summary>
		public override Uri Host => new Uri(ApiSettings.Crm2Host);

		public async Task<CreateOrderResponse> CreateOrder(CreateOrderRequest order, CancellationToken? token = null)
		{
			// A null token is passed on to Post unchanged.
			return await Post<CreateOrderResponse>(OrderCreateRequestPath,
				ToStringContent(order),
				cancellationToken: token, configureMessageAction: message =>
				{
					// The header is set on this request's message only.
					message.Headers.Authorization = new AuthenticationHeaderValue("Bearer",
						"<CRM_API_TOKEN>");
				});
		}
	}
}
