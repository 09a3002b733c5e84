/*
 * Talks to the customer backend for balances, purchase previews, orders, profile deletion and
 * personalised prices, sending each request through the BaseService helpers Get, Post and Delete.
 * Previews go out as hand-built XML Sale documents, while orders, price queries and deletion pass
 * anonymous objects to ToStringContent. Basket item lines in previews and orders read KIM and
 * Brand from the item's Parameters by case-insensitive key, and turn fractional quantities into
 * whole numbers by adding 0.5 and truncating. The constructor gives each instance its own
 * connection with Authorization and Accept headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Extensions;
using Talvotor.API.Exceptions;
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Catalogue;
using Talvotor.API.Models.Coupons;
using Talvotor.API.Models.Customer;
using Talvotor.API.Models.Products;
using Talvotor.API.Models.Request;
using Talvotor.API.Services.Base;
using MvvmCross.Logging;

namespace Talvotor.API.Services.Customer
{
	public class CustomerService : BaseService, ICustomerService
	{
		/// <summary>
		/// A new Uri is built from the setting each time Host is read.
		/// </summary>
		public override Uri Host => new Uri(ApiSettings.CustomerHost);
		protected string CUSTOMER_BALANCE = "customer/balance";
		protected string CUSTOMER_TRANSACTION_PREVIEW = "customer/transaction/preview/im";
		/// <summary>
		/// MakeOrder fills {0} with the customer id through string.Format.
		/// </summary>
		protected string CUSTOMER_ORDER = "lsgate/v2/customer/{0}/order";
		protected string CUSTOMER_INFO = "customer/info";
		protected string CUSTOMER_PRODUCT_PRICE = "im/getprices";

		public CustomerService() : base(ConnectionService, MvxLogHost.Default)
		{
		}

		public Task<CustomerBalance> GetBalance(string customerId)
		{
			// The customer id is passed to Get as the only parameter, under the key customerId.
			var param = new Dictionary<string, string>() { { "customerId", customerId } };
			return Get<CustomerBalance>(CUSTOMER_BALANCE, param);
		}

		[Obsolete]
		public async Task<CustomerTransactionPreview> PreviewTransaction(string orderId, string customerId, bool useBonus, IEnumerable<BasketItem> items, string shop = "www.musicshop.example")
		{
			// PaymentByBonus becomes 1 or 0 through Convert.ToByte(bool), and each Total is price
			// times rounded quantity, e.g. Price 150 and Quantity 2.6 give (int)3.1 = 3 and a
			// Total of 450.
			HttpContent content = new StringContent($@"<Sale auth=""true"" customerId=""{customerId}"" PaymentByBonus=""{Convert.ToByte(useBonus)}"" IsDiscountEnabled=""True"">
<SaleID>{orderId}</SaleID>
<Shop>{shop}</Shop>
<Contractor/>
{String.Join("", items.Select(item => $@"<Item Id=""{item.Id}"" Itemname=""{SecurityElement.Escape(item.Name)}"" LineId=""1"">
<Price>{Convert.ToInt64(item.Price)}</Price>
<Quantity>{item.Quantity}</Quantity>
<Total>{Convert.ToInt64(item.Price * (int)(item.Quantity + 0.5f))}</Total>
<Type>Item</Type>
<KIM>{item.Parameters?.FirstOrDefault(kv => kv.Key.Equals("full_kim", StringComparison.OrdinalIgnoreCase)).Value?.FirstOrDefault()?.Values?.FirstOrDefault()?.Value}</KIM>
<Brand>{SecurityElement.Escape(item.Parameters?.FirstOrDefault(kv => kv.Key.Equals("brand", StringComparison.OrdinalIgnoreCase)).Value?.FirstOrDefault()?.Values?.FirstOrDefault()?.Value)}</Brand>
</Item>"))}
</Sale>", Encoding.UTF8, "application/xml");

			return await Post<CustomerTransactionPreview>(CUSTOMER_TRANSACTION_PREVIEW, content);
		}

		/// <summary>
		/// Builds the same Sale document as PreviewTransaction through helpers, adding a Coupons
		/// element ahead of the items when coupons are given.
		/// </summary>
		public async Task<CustomerTransactionPreview> PreviewTransactionIm(string orderId,
			string customerId,
			bool useBonus,
			IEnumerable<BasketItem> items,
			IEnumerable<Coupon> coupons,
			string shop = "www.musicshop.example")
		{
			var itemsString = ItemsToXmlString(items);
			var couponsString = CouponsToXmlString(coupons);

			var content = new StringContent(
                CreatePreviewTransactionXml(orderId, customerId, useBonus, shop, itemsString, couponsString),
                Encoding.UTF8,
				"application/xml"
			);

			return await Post<CustomerTransactionPreview>(CUSTOMER_TRANSACTION_PREVIEW, content);
		}

		private string CreatePreviewTransactionXml(
			string orderId,
			string customerId,
			bool useBonus,
			string shop,
			string items,
			string coupons)
		{
			// Items and coupons arrive already serialized and are only wrapped here, so an empty
			// coupons string leaves just whitespace in its place.
			return $@"<Sale auth=""true"" customerId=""{customerId}"" PaymentByBonus=""{Convert.ToByte(useBonus)}"" IsDiscountEnabled=""True"">
            <SaleID>{orderId}</SaleID>
            <Shop>{shop}</Shop>
            <Contractor/>
            {coupons}
            {items}
            </Sale>";
		}

		private string ItemsToXmlString(IEnumerable<BasketItem> items)
		{
			return String.Join("",
				items.Select(item => $@" <Item Id=""{item.Id}"" Itemname=""{SecurityElement.Escape(item.Name)}"" LineId=""1"">
                    <Price>{Convert.ToInt64(item.Price)}</Price>
                    <Quantity>{item.Quantity}</Quantity>
                    <Total>{Convert.ToInt64(item.Price * (int)(item.Quantity + 0.5f))}</Total>
                    <Type>Item</Type>
                    <KIM>{item.Parameters?.FirstOrDefault(kv => kv.Key.Equals("full_kim", StringComparison.OrdinalIgnoreCase)).Value?.FirstOrDefault()?.Values?.FirstOrDefault()?.Value}</KIM>
                    <Brand>{SecurityElement.Escape(item.Parameters?.FirstOrDefault(kv => kv.Key.Equals("brand", StringComparison.OrdinalIgnoreCase)).Value?.FirstOrDefault()?.Values?.FirstOrDefault()?.Value)}</Brand>
                </Item>"));
		}

		private string CouponsToXmlString(IEnumerable<Coupon> coupons)
		{
			// With no coupons the result is an empty string, so the Sale carries no Coupons
			// element rather than an empty one.
			if (coupons.IsNullOrEmpty())
			{
				return String.Empty;
			}

			try
			{
				var builder = new StringBuilder();
				builder.Append("<Coupons>").AppendLine();
				foreach (var coupon in coupons)
				{
					builder.Append($@" <Coupon Key=""{coupon.Key}"" />").AppendLine();
				}
				builder.Append("</Coupons>").AppendLine();
				return builder.ToString();
			}
			catch (Exception)
			{
				return String.Empty;
			}
		}

		public async Task<CustomerOrder> MakeOrder(string orderId, string customerId, decimal bonusUsed, IEnumerable<BasketItem> items, List<Coupon> coupons = null, string shop = "www.musicshop.example")
		{
			// The customer id goes into the path, e.g. "42" gives lsgate/v2/customer/42/order.
			var link = string.Format(CUSTOMER_ORDER, customerId);

			var requestData = ToStringContent(new
			{
				SaleID = orderId,
				Shop = shop,
				PaymentByBonus = Convert.ToInt64(bonusUsed),
				CustomerOrderMode = "Основной покупатель ИМК",
				DatetimeStamp = DateTime.UtcNow.AddHours(6).ToString("yyyy-MM-dd HH:mm:ss"),
				Coupons = coupons?.Select(c => c.Key).ToArray() ?? new string[0],
				Items = new List<object>(items.Select(item => new
				{
					Id = item.Id,
					Price = ((int)item.Price).ToString(),
					Quantity = ((int)(item.Quantity + 0.5f)).ToString(),
					UnitText = "шт",
					ProductName = item.Name,
					KIM = item.Parameters?.FirstOrDefault(kv => kv.Key.Equals("full_kim", StringComparison.OrdinalIgnoreCase)).Value?.FirstOrDefault()?.Values?.FirstOrDefault()?.Value,
					Brand = item.Parameters?.FirstOrDefault(kv => kv.Key.Equals("brand", StringComparison.OrdinalIgnoreCase)).Value?.FirstOrDefault()?.Values?.FirstOrDefault()?.Value
				}))
			});

			return await Post<CustomerOrder>(link, requestData);
		}

		public async Task DeleteProfile(string customerId, CancellationToken cancellationToken = default)
		{
			// The customer id travels in the body of the delete request, not in the URL.
			await Delete(CUSTOMER_INFO, ToStringContent(new { customerId }), cancellationToken);
		}

		/// <summary>
		/// Maps Products.Product items to PriceRequest, including Brand, and hands them to the
		/// private overload; a null or empty list returns an empty result without a request.
		/// </summary>
		public Task<List<ProductPrice>> GetCustomerPrices(string customerId, List<Models.Products.Product> productItems, string shop = "www.bookshop.example")
		{
			if (productItems.IsNullOrEmpty())
			{
				return Task.FromResult(new List<ProductPrice>());
			}
			
			var list = productItems
				.Select(p => new PriceRequest()
				{
					AxId = p.AxId,
					Kim = p.Kim,
					Price = p.Price,
					Brand = p.Brand
				})
				.ToList();
			return GetCustomerPrices(customerId, list, shop);
		}
		
		/// <summary>
		/// Works like the overload above, but KIM comes from FullKim and Brand is left unset; the
		/// projection stays lazy until the private overload calls ToList.
		/// </summary>
		public Task<List<ProductPrice>> GetCustomerPrices(string customerId, List<Models.Catalogue.Product> productItems, string shop = "www.bookshop.example")
		{
			if (productItems.IsNullOrEmpty())
			{
				return Task.FromResult(new List<ProductPrice>());
			}
			
			var list = productItems
				.Select(p => new PriceRequest()
				{
					AxId = p.AxId,
					Kim = p.FullKim,
					Price = p.Price
				});
			return GetCustomerPrices(customerId, list, shop);
		}

		private async Task<List<ProductPrice>> GetCustomerPrices(
			string customerId,
			IEnumerable<PriceRequest> items,
			string shop = "www.bookshop.example")
		{
			var requestData = ToStringContent(new
			{
				Shop = shop,
				CustomerID = customerId,
				Items = items.ToList()
			});
	
			var response = await Post<ProductPriceResponse>(CUSTOMER_PRODUCT_PRICE, requestData);
			// A null response or missing Items both yield an empty list, so this method does not
			// hand back null.
			return response?.Items != null ? response.Items : new List<ProductPrice>();
		}

		/// <summary>
		/// Each read creates a fresh connection whose headers are filled through a collection
		/// initializer.
		/// </summary>
		private static IConnectionService ConnectionService => new Base.ConnectionService()
		{
			Headers =
			{
				{ "Authorization", "Basic <BASIC_AUTH_CREDENTIALS>" },
				{ "Accept", "application/json" }
			}
		};
	}
}
