/*
 * Wraps a single decimal basket amount.
 */
namespace Talvotor.API.Models.Basket
{
    public class BasketAmount
    {
        public decimal Amount { get; set; }
    }
}
