// Stand-in for the two order systems: the CRM (customers, orders by partner id) and CRM2 (orders by number).
using Newtonsoft.Json.Linq;
using Talvotor.API.Models.CRM;
using static Talvotor.Server.ShopServer;

namespace Talvotor.Server;

internal static class CrmEndpoints
{
    private static ShopState S => State;

    public static void Map(IEndpointRouteBuilder crm, IEndpointRouteBuilder crm2)
    {
        crm.Map("GET", "/customers", c => Ok(new CustomersResponse
        {
            Customers = S.CrmCustomers
                .Where(k => c["filter[externalIds][]"] is { } id ? k.ExternalId == id
                    : c["filter[name]"] is { } phone ? ShopState.Digits(k.Phone) == ShopState.Digits(phone)
                    : string.Equals(k.Email, c["filter[email]"]?.Trim(), StringComparison.OrdinalIgnoreCase))
                .Select(k => new Customer { Id = k.Id }).ToList()
        }));
        crm.Map("POST", "/orders/create", c =>
        {
            var order = JObject.Parse(c["order"] ?? "{}");
            var externalId = (string?)order["externalId"];
            if (S.CrmOrders.Any(o => o.ExternalId == externalId))
            {
                return Ok(new CreateOrderResponse { ErrorMsg = "Заказ с таким externalId уже существует" });
            }
            if (order["items"] is not JArray { Count: > 0 })
            {
                return Ok(new CreateOrderResponse { ErrorMsg = "В заказе нет товаров" });
            }
            // An order without a customer id makes a new CRM customer of the buyer.
            if (order["customer"]?["id"]?.Type is null or JTokenType.Null)
            {
                S.CrmCustomers.Add(new CrmCustomer
                {
                    Id = S.CrmCustomers.Count + 1,
                    ExternalId = (string?)order["customFields"]?["site_user_id"],
                    Phone = (string?)order["phone"],
                    Email = (string?)order["email"]
                });
            }
            var created = new CrmOrder
            {
                Id = S.CrmOrders.Count + 1001,
                ExternalId = externalId,
                PartnerOrderId = (string?)order["customFields"]?["partner_order_id"]
            };
            S.CrmOrders.Add(created);
            return Ok(new CreateOrderResponse { Success = true, Id = created.Id });
        });
        crm.Map("GET", "/orders", c => Ok(new OrdersFilterResult
        {
            Success = true,
            Orders = S.CrmOrders.Where(o => o.PartnerOrderId == c["filter[customFields][partner_order_id]"])
                .Select(o => new FilterOrder { Id = o.Id, ExternalId = o.ExternalId }).ToArray()
        }));

        crm2.Map("POST", "/orders/create", c =>
        {
            var order = c.Json<Talvotor.API.Models.CRM2.CreateOrderRequest>();
            if (order.Products == null || order.Products.Count == 0)
            {
                return Error(400, "В заказе нет товаров");
            }
            return Ok(new Talvotor.API.Models.CRM2.CreateOrderResponse { Number = "MA-" + S.NextId() });
        });
    }
}
