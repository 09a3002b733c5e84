/*
 * Wheel state: whether a request is allowed now, when the next request is allowed, and the sectors
 * read from lps.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Talvotor.API.Models.WheelOfFortune.Data
{
    public class WheelModel
    {
        [JsonProperty("is_allowed")] public bool IsAllowed { get; init; }
        [JsonProperty("next_allowed_request_time")] public DateTime NextAllowedRequestTime { get; init; }
        [JsonProperty("lps")] public List<WheelSector> WheelSectors { get; init; }
    }
}
