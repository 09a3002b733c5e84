/*
 * One wheel sector read from lp_-prefixed keys plus an award type; all properties are init-only,
 * so they are set at creation or deserialization and stay fixed afterwards.
 */
using Talvotor.API.Models.WheelOfFortune.Award;
using Newtonsoft.Json;

namespace Talvotor.API.Models.WheelOfFortune.Data
{
    public class WheelSector
    {
        [JsonProperty("lp_id")] public int Id { get; init; }
        [JsonProperty("lp_description")] public string Description { get; init; }
        [JsonProperty("lp_full_description")] public string FullDescription { get; init; }
        [JsonProperty("lp_extra_description")] public string ExtraDescription { get; init; }
        [JsonProperty("award_type")] public WheelOfFortuneAward AwardType { get; init; }
    }
}
