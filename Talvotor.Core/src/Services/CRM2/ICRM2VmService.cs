/*
 * Places an order through the CRM2 request model and returns OrderCreatedResult; the token is
 * optional.
 */
using Talvotor.API.Models.CRM2;
using Talvotor.Core.Model.Order;

namespace Talvotor.Core.Services.CRM2;

public interface ICRM2VmService
{
    Task<OrderCreatedResult> CreateOrder(CreateOrderRequest order, CancellationToken? token = null);
}
