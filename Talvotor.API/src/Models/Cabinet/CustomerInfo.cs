/*
 * Maps a customer profile from JSON with explicit camelCase and snake_case keys: personal fields,
 * card ordinal, notification opt-ins by channel, a bonus balance string and wheel lottery state.
 */
using Newtonsoft.Json;
using System;

namespace Talvotor.API.Models.Cabinet
{
    public class CustomerInfo
    {
        [JsonProperty(PropertyName = "customerId")]
        public string CustomerId { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "surname")]
        public string Surname { get; set; }

        [JsonProperty(PropertyName = "secondname")]
        public string Secondname { get; set; }

        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        [JsonProperty(PropertyName = "mobile")]
        public string Mobile { get; set; }

        /// <summary>
        /// Nullable, so a JSON null or an absent birthdate stays null rather than failing.
        /// </summary>
        [JsonProperty(PropertyName = "birthdate")]
        public DateTime? Birthdate { get; set; }

        [JsonProperty(PropertyName = "gender")]
        public string Gender { get; set; }

        [JsonProperty(PropertyName = "city")]
        public string City { get; set; }

        [JsonProperty(PropertyName = "cardOrdinal")]
        public int CardOrdinal { get; set; }

        /// <summary>
        /// Six boolean flags follow, one for balance and one for offers on each channel: SMS, email
        /// and push.
        /// </summary>
        [JsonProperty(PropertyName = "ls_sms_ballance")]
        public bool LsSmsBallance { get; set; }

        [JsonProperty(PropertyName = "ls_sms_offers")]
        public bool LsSmsOffers { get; set; }

        [JsonProperty(PropertyName = "ls_email_ballance")]
        public bool LsEmailBallance { get; set; }

        [JsonProperty(PropertyName = "ls_email_offers")]
        public bool LsEmailOffers { get; set; }

        [JsonProperty(PropertyName = "ls_push_ballance")]
        public bool LsPushBallance { get; set; }

        [JsonProperty(PropertyName = "ls_push_offers")]
        public bool LsPushOffers { get; set; }

        /// <summary>
        /// Bound to the JSON key balance but kept as a string, so Newtonsoft.Json accepts either a
        /// number or text here.
        /// </summary>
        [JsonProperty(PropertyName = "balance")]
        public string Bonuses { get; set; }

        /// <summary>
        /// Not nullable: a JSON null here makes deserialization fail, and an absent key leaves
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "next_allowed_request_time")]
        public DateTime WheelNextAllowedRequestTime { get; set; }

        [JsonProperty(PropertyName = "is_lottery_allowed")]
        public bool WheelIsAllowed { get; set; }
    }
}
