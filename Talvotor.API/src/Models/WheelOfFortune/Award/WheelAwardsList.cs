/*
 * List of wheel awards, read from the JSON key award.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Talvotor.API.Models.WheelOfFortune.Award
{
    public class WheelAwardsList
    {
        [JsonProperty("award")]
        public List<WheelAwardModel> Awards { get; set; }
    }
}
