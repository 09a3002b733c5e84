/*
 * CRM calls: find a customer by id, phone or email, create orders, find duplicate orders.
 */
using Talvotor.API.Models.CRM;

namespace Talvotor.Core.Services.CRM;

public interface ICRMVmService
{
    Task<int> GetCustomer(string? customerId = null, string? phone = null, string? email = null);
    Task<CreateOrderResponse?> CreateOrder(Order order);
    Task<OrdersFilterResult?> FindDuplicateOrders(string orderId);
}
