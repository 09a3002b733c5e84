/*
 * Talks to a CRM over HTTP. GetCustomer looks up a customer by a single filter. CreateOrder turns
 * a basket Order into a multipart request that creates an order. FindOrderById finds that order
 * again through the partner_order_id custom field, which CreateOrder fills with the order's own
 * id. Every request URL carries STATIC_PARAMETERS, and PrepareProperties and GetPayments build
 * parts of the order payload. MockCRMService answers order creation and lookup with fixed results
 * but forwards customer lookups to a real CRMService.
 */
using System.Collections.Generic;
using MvvmCross.Logging;
using Talvotor.API.Extensions;
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.CRM;
using Talvotor.API.Services.Base;
using System;
using Newtonsoft.Json;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Talvotor.API.Services.CRM
{
	/// <summary>
	/// Host overrides the base address with ApiSettings.CrmHost, and the request methods below pass
	/// the inherited Get and Post only a relative path plus query string.
	/// </summary>
	public class CRMService : BaseService, ICRMService
	{
        /// <summary>
        /// Used as the order's customer when CRMCustomerId is -1; its id is left null.
        /// </summary>
        private class NewCustomer
        {
            public string id { get; set; }
        }

        /// <summary>
        /// Used when the order already has a CRM customer id, which is copied into id.
        /// </summary>
        private class ExistingCustomer
        {
            public int id { get; set; }
        }

        /// <summary>
        /// Built anew from ApiSettings.CrmHost on each read, so every access reflects the current
        /// setting.
        /// </summary>
        public override Uri Host
		{
			get
			{
				return new Uri(ApiSettings.CrmHost);
            }
		}

        /// <summary>
        /// Appended after '?' or '&amp;' to the query of every request this class sends.
        /// </summary>
        private const string STATIC_PARAMETERS = "apiKey=YOUR_CRM_API_KEY";

        protected string ORDERS_CREATE = "orders/create";
        protected string ORDERS = "orders";
        protected string CUSTOMERS = "customers";

        /// <summary>
        /// The static ConnectionService getter builds a fresh connection for this instance.
        /// </summary>
        public CRMService() : base(ConnectionService, MvxLogHost.Default) { }

        /// <summary>
        /// Only one filter is used, chosen in the order customerId, phone, email; the first
        /// non-empty one wins, so passing both phone and email filters by phone alone. Each value
        /// is URL-escaped before going into the query.
        /// </summary>
        public Task<CustomersResponse> GetCustomer(string customerId = null, string phone = null, string email = null)
        {
            string customerFilter;

            if (!string.IsNullOrEmpty(customerId))
            {
                customerFilter = $"filter[externalIds][]={Uri.EscapeDataString(customerId)}";
            }
            else if (!string.IsNullOrEmpty(phone))
            {
                // A phone number is sent under the name filter key.
                customerFilter = $"filter[name]={Uri.EscapeDataString(phone)}";
            }
            else if (!string.IsNullOrEmpty(email))
            {
                customerFilter = $"filter[email]={Uri.EscapeDataString(email)}";
            }
            else
            {
                // Thrown before any request is made when all three arguments are null or empty.
                throw new ArgumentNullException("All parameters are null");
            }

            string url = $"{CUSTOMERS}?{customerFilter}&{STATIC_PARAMETERS}";
            return Get<CustomersResponse>(url);
        }

        public async Task<CreateOrderResponse> CreateOrder(Order order, CancellationToken token = default(CancellationToken))
        {
            // UTC is shifted forward six hours. The same value feeds both createdAt and the
            // service_source text, so the two timestamps always match.
            var now = DateTime.UtcNow.AddHours(6);

            object customer;
            // -1 marks an order with no CRM customer yet; any other value is sent as the existing
            // customer's id.
            if (order.CRMCustomerId == -1)
            {
                customer = new NewCustomer();
            } else
            {
                customer = new ExistingCustomer { id = order.CRMCustomerId };
            }
            // Each item's quantity is rounded half up by adding 0.5 and truncating, so 2.6 becomes
            // 3 and 2.4 becomes 2. initialPrice is the larger of OrderOldPrice and OrderPrice: old
            // 1200 and current 1000 send 1200, and a missing old price sends the current one.
            // Prices and discount are truncated to whole numbers. externalId and partner_order_id
            // both carry OrderId, which FindOrderById later filters on.
            var o = new
            {
                externalId = order.OrderId,
                createdAt = now.ToString("yyyy-MM-dd HH:mm:ss"),
                lastName = order.LastName,
                firstName = order.FirstName,
                patronymic = order.MiddleName,
                email = order.Email,
                phone = order.Phone,
                customer = customer,
                orderType = "mobile-app",
                status = "new",
                items = new List<object>(order.Items.Select(item => new
                {
                    offer = new { externalId = item.Id },
                    quantity = (int)(item.Quantity + 0.5f),
                    initialPrice = (int)(item.OrderOldPrice.HasValue && item.OrderOldPrice.Value > item.OrderPrice ? item.OrderOldPrice.Value : item.OrderPrice),
                    discountManualAmount = (int)(item.OrderDiscount),
                    properties = PrepareProperties(item)
                })),
                customFields = new
                {
                    cart_link = (string)null,
                    service_source = now.ToString("dd.MM.yyyy HH:mm:ss") + " Заказ из мобильного приложения.\n",
                    site_user_id = order.CustomerId,
                    partner_order_id = order.OrderId,
                    application = order.MobilePlatform,
                },
                managerComment = order.Comment,
                payments = GetPayments(order),
                delivery = order.Delivery,
            };

            // The request is multipart form data with two fields: the site as plain text and the
            // order object converted by ToStringContent.
            var requestContent = new MultipartFormDataContent();
            var stringContent = new StringContent(order.Site);
            requestContent.Add(stringContent, "site");
            requestContent.Add(ToStringContent(o), "order");

            // The caller's cancellation token is forwarded to Post along with the multipart body.
            return await Post<CreateOrderResponse>(ORDERS_CREATE + $"?{STATIC_PARAMETERS}", requestContent, null, token);
        }

        /// <summary>
        /// Returns the extra item properties: action_id first, then action_description, each only
        /// when its value is non-empty. An item with neither yields an empty array.
        /// </summary>
        private object[] PrepareProperties(BasketItem basketItem)
        {
            var properties = new List<object>();
            if (!basketItem.ActionId.IsNullOrEmpty())
            {
                var actionIdProp = new
                {
                    code = "action_id",
                    name = "Action ID",
                    value = basketItem.ActionId
                };
                properties.Add(actionIdProp);
            }
            if (!basketItem.ActionDescription.IsNullOrEmpty())
            {
                var actionDescriptonProp = new
                {
                    code = "action_description",
                    name = "Action Description",
                    value = basketItem.ActionDescription
                };
                properties.Add(actionDescriptonProp);
            }
            return properties.ToArray();
        }

        /// <summary>
        /// Builds the payment list. The main payment has Type "3" for Epay and "1" for Cash or any
        /// other PaymentType. A second payment of type bonuses-sl, marked paid with the bonus
        /// amount, follows only when BonusUsed is positive. The main payment gets no amount or
        /// status here.
        /// </summary>
        private List<OrderPayment> GetPayments(Order order)
        {
            List<OrderPayment> payments = new List<OrderPayment>();
            // A null order yields an empty list instead of throwing.
            if (order == null)
                return payments;

            // Наличные - 1
            // Карта* - 3
            OrderPayment payment = new OrderPayment();
            switch (order.PaymentType)
            {
                case PaymentType.Cash:
                    payment.Type = "1";
                    break;
                case PaymentType.Epay:
                    payment.Type = "3";
                    break;
                default:
                    payment.Type = "1";
                    break;
            }

            payments.Add(payment);

            if (order.BonusUsed > 0)
            {
                var paymentBonus = new OrderPayment
                {
                    Type = "bonuses-sl",
                    Status = "paid",
                    Amount = order.BonusUsed
                };
                payments.Add(paymentBonus);
            }

            return payments;
        }

        /// <summary>
        /// Matches the partner_order_id custom field, which CreateOrder fills with Order.OrderId,
        /// so an order can be found by the app's own id.
        /// </summary>
        public async Task<OrdersFilterResult> FindOrderById(string orderId, CancellationToken cancellationToken = default(CancellationToken))
        {
            var url = $"{ORDERS}?filter[customFields][partner_order_id]={orderId}&{STATIC_PARAMETERS}";
            return await Get<OrdersFilterResult>(url, null, null, cancellationToken);
        }
        
        /// <summary>
        /// Each read creates a new connection whose only preset header is Accept: application/json.
        /// </summary>
        private static IConnectionService ConnectionService
        {
            get
            {
                return new ConnectionService
                {
                    Headers =
                    {
                        {"Accept", "application/json"},
                    }
                };
            }
        }
    }

    /// <summary>
    /// Returns canned success results for CreateOrder and FindOrderById without any request.
    /// GetCustomer still reaches the real CRM through _realService.
    /// </summary>
    public class MockCRMService : ICRMService
    {
        private CRMService _realService;
        
        public MockCRMService()
        {
            _realService = new CRMService();
        }

        /// <summary>
        /// Reports success with the fixed id 1234567890 for any order and ignores the token.
        /// </summary>
        public Task<CreateOrderResponse> CreateOrder(Order order, CancellationToken token = default)
        {
            return Task.FromResult(new CreateOrderResponse 
            { 
                Id = 1234567890, 
                Success = true 
            });
        }

        /// <summary>
        /// Reports success with no matching orders for any id.
        /// </summary>
        public Task<OrdersFilterResult> FindOrderById(string orderId, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(new OrdersFilterResult 
            { 
                Success = true, 
                Orders = new FilterOrder[0] 
            });
        }

        public Task<CustomersResponse> GetCustomer(string customerId = null, string phone = null, string email = null)
        {
            return _realService.GetCustomer(customerId, phone, email);
        }
    }
}
