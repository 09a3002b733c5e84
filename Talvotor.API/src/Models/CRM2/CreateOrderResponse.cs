/*
 * Order creation reply carrying only the order number as text.
 */
using Talvotor.API.Models.Products;
using Talvotor.API.Models.Response;

namespace Talvotor.API.Models.CRM2
{
    public class CreateOrderResponse
    {
        public string Number { get; set; }
    }
}
