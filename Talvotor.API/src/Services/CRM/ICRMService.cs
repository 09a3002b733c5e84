/*
 * Contract for CRM customer lookup, order creation and order search. A customer can be found by
 * id, phone or email, and each of these defaults to null.
 */
using Talvotor.API.Models.CRM;
using System.Threading;
using System.Threading.Tasks;

namespace Talvotor.API.Services.CRM
{
    public interface ICRMService
    {
        Task<CustomersResponse> GetCustomer(string? customerId = null, string? phone = null, string? email = null);
        Task<CreateOrderResponse> CreateOrder(Order order, CancellationToken token = default);
        Task<OrdersFilterResult> FindOrderById(string orderId, CancellationToken cancellationToken = default);
    }
}
