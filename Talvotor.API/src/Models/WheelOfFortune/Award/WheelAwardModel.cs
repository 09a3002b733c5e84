using System.Collections.Generic;
using Talvotor.API.Models.WheelOfFortune.Data;
using Newtonsoft.Json;

namespace Talvotor.API.Models.WheelOfFortune.Award
{
    /// <summary>
    /// An award carries all the sector fields ("lp_id" and the rest) plus coupons and bonus.
    /// </summary>
    public class WheelAwardModel : WheelSector
    {
        // "coupons":[{"key":"LP","message":"В корзине появилась случайный купон на бесплатную доставку"},{"key":"LP","message":"В корзине появилась случайный купон -20% на определенные товары"},{"key":"LP","message":"В корзине появилась случайный купон -10% на определенные товары"}],
        // "bonus":"100 бонусов"
        [JsonProperty("coupons")]
        public List<WheelOfFortuneCoupon> Coupons { get; init; }

        /// <summary>
        /// The sample has a word after the number, so this stays text and is not parsed.
        /// </summary>
        [JsonProperty("bonus")]
        public string Bonuses { get; init; }
    }
}
