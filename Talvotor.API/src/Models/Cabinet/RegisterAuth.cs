/*
 * Reads a customer id and a customer token, both as strings, from camelCase JSON keys.
 */
using Newtonsoft.Json;

namespace Talvotor.API.Models.Cabinet
{
    public class RegisterAuth
    {
        [JsonProperty(PropertyName = "customerId")]
        public string CustomerId { get; set; }

        [JsonProperty(PropertyName = "customerToken")]
        public string CustomerToken { get; set; }
    }
}
