/*
 * Names a delivery service by a code string and a name.
 */
namespace Talvotor.API.Models.Basket
{
    public class DeliveryServiceModel
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
