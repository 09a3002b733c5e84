/*
 * Pairs a boolean result with an optional integer delivery price.
 */
namespace Talvotor.API.Models.Basket
{
    public class DeliveryPriceModel
    {
        public bool result { get; set; }

        public int? price { get; set; }
    }
}
