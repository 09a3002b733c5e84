/*
 * Contract with a single call that creates an order from a CreateOrderRequest of the CRM2 models.
 */
using Talvotor.API.Models.CRM2;
using System.Threading;
using System.Threading.Tasks;

namespace Talvotor.API.Services.CRM2
{
    public interface ICRM2Service
    {
        Task<CreateOrderResponse> CreateOrder(CreateOrderRequest order, CancellationToken? token = default);
    }
}
