/*
 * Serializes a delivery address to JSON with lowercase keys and leaves out null members, so unset
 * strings are dropped while Floor, an int, is always written, as 0 if unset.
 */
using Newtonsoft.Json;

namespace Talvotor.API.Models.CRM
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class DeliveryAddress
    {
        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("street")]
        public string Street { get; set; }

        [JsonProperty("building")]
        public string Building { get; set; }

        [JsonProperty("flat")]
        public string Flat { get; set; }

        [JsonProperty("floor")]
        public int Floor { get; set; }
    }
}
