/*
 * Serializes order delivery as JSON code, cost, address and service, and leaves out null members.
 */
using Newtonsoft.Json;

namespace Talvotor.API.Models.CRM
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class OrderDelivery
    {
        /// <summary>
        /// These are values for Code, named for delivery and pickup; Cost, a double, is always
        /// written.
        /// </summary>
        public const string DeliveryCode = "1";
        public const string PickupCode = "2";

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("cost")]
        public double Cost { get; set; }

        [JsonProperty("address")]
        public DeliveryAddress Address { get; set; }

        [JsonProperty("service")]
        public OrderDeliveryService Service { get; set; }
    }
}
