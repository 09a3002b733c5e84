using Newtonsoft.Json;

namespace Talvotor.API.Models.CRM
{
    /// <summary>
    /// The delivery service of a pickup order; null members are left out when written.
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class OrderDeliveryService
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
