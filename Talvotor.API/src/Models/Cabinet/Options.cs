/*
 * Mirrors the customer profile JSON with looser types: surname, secondname, email and city are
 * object so that any JSON value fits, the ids and balance are long, and birthdate is a
 * DateTimeOffset.
 */
using Newtonsoft.Json;
using System;

namespace Talvotor.API.Models.Cabinet
{
    public class Options
    {
        [JsonProperty("customerId")]
        public long CustomerId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Typed as object, so a null, a string or a nested JSON value is kept as whatever
        /// Newtonsoft.Json produces.
        /// </summary>
        [JsonProperty("surname")]
        public object Surname { get; set; }

        [JsonProperty("secondname")]
        public object Secondname { get; set; }

        [JsonProperty("email")]
        public object Email { get; set; }

        [JsonProperty("mobile")]
        public string Mobile { get; set; }

        /// <summary>
        /// Non-nullable DateTimeOffset: a JSON null fails deserialization, and an absent key leaves
        /// the default value.
        /// </summary>
        [JsonProperty("birthdate")]
        public DateTimeOffset Birthdate { get; set; }

        [JsonProperty("gender")]
        public string Gender { get; set; }

        [JsonProperty("city")]
        public object City { get; set; }

        [JsonProperty("cardOrdinal")]
        public long CardOrdinal { get; set; }

        [JsonProperty("ls_sms_ballance")]
        public bool LsSmsBallance { get; set; }

        [JsonProperty("ls_sms_offers")]
        public bool LsSmsOffers { get; set; }

        [JsonProperty("ls_email_ballance")]
        public bool LsEmailBallance { get; set; }

        [JsonProperty("ls_email_offers")]
        public bool LsEmailOffers { get; set; }

        [JsonProperty("ls_push_ballance")]
        public bool LsPushBallance { get; set; }

        [JsonProperty("ls_push_offers")]
        public bool LsPushOffers { get; set; }

        [JsonProperty("balance")]
        public long Balance { get; set; }
    }
}
