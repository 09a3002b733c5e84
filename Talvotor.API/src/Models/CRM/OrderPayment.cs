/*
 * Serializes a payment as JSON type, amount, status and comment and leaves out null members, so
 * the double amount is always written.
 */
using Newtonsoft.Json;

namespace Talvotor.API.Models.CRM
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class OrderPayment
    {
        /// <summary>
        /// These are candidate values for Type, some numeric strings and some slugs; PaidStatus is
        /// a value for Status.
        /// </summary>
        public const string CashTypeCode = "1";
        public const string BonusTypeCode = "bonuses-sl";
        public const string EpayTypeCode = "3";
        public const string KaspiTypeCode = "kaspi-pay";

        public const string PaidStatus = "paid";

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("amount")]
        public double Amount { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }
    }
}
