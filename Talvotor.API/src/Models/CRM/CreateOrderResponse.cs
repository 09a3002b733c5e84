/*
 * Order creation result: success flag, numeric id and error text.
 */
namespace Talvotor.API.Models.CRM
{
    public class CreateOrderResponse
    {
        public bool Success { get; set; }
        public int Id { get; set; }
        public string ErrorMsg { get; set; }
    }
}
