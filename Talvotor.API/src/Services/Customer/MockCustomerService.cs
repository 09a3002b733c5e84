/*
 * Keeps the real customer service's host, headers and requests, but makes profile deletion fail
 * with a ConnectionException carrying a BadRequest result.
 */
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Models.Customer;
using Talvotor.API.Models.Request;
using Talvotor.API.Exceptions;
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Coupons;
using Talvotor.API.Models.Products;

namespace Talvotor.API.Services.Customer
{
	internal class MockCustomerService : CustomerService, ICustomerService
	{
		public MockCustomerService()
		{
			
		}

		/// <summary>
		/// Because the class lists ICustomerService again, interface calls reach this method while
		/// CustomerService references still reach the base one; the exception is thrown during the
		/// call itself.
		/// </summary>
		public new Task DeleteProfile(string customerId, CancellationToken cancellationToken = default)
		{
			throw new ConnectionException(new RequestResult()
			{
				Succeeded = false,
				ResponseCode = HttpStatusCode.BadRequest,
				ResponseContent = new StringContent("Some server problem")
			});
		}
	}
}
