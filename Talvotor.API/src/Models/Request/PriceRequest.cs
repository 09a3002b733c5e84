/*
 * Price request item whose properties serialize under the ax_id, kim, price and brand keys, the
 * same four values Product exposes.
 */
using Newtonsoft.Json;

namespace Talvotor.API.Models.Request
{
    public class PriceRequest
    {
        [JsonProperty("ax_id")]
        public string AxId { get; set; }
        [JsonProperty("kim")]
        public string Kim { get; set; }
        [JsonProperty("price")]
        public decimal Price { get; set; }
        [JsonProperty("brand")]
        public string Brand { get; set; }
    }
}
