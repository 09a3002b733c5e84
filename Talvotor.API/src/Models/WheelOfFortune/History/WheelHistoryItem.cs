/*
 * One past wheel request in the history: transaction id, award type, time of occurrence, the three
 * description texts, result value and win flag, each read from a Pascal-case JSON key.
 */
using System;
using Talvotor.API.Models.WheelOfFortune.Award;
using Newtonsoft.Json;

namespace Talvotor.API.Models.WheelOfFortune.History
{
    public class WheelHistoryItem
    {
        [JsonProperty("TransactionId")] public long TransactionId { get; init; }

        [JsonProperty("AwardType")] public WheelOfFortuneAward AwardType { get; init; }

        /// <summary>
        /// The JSON key is Occurrence, while the property is named Date.
        /// </summary>
        [JsonProperty("Occurrence")] public DateTime Date { get; init; }

        [JsonProperty("LpDescription")] public string Description { get; init; }

        [JsonProperty("LpDescriptionFull")] public string FullDescription { get; init; }

        [JsonProperty("ExtraDescription")] public string ExtraDescription { get; init; }

        /// <summary>
        /// Kept as text, so a numeric JSON value here is read as its string form.
        /// </summary>
        [JsonProperty("ResultValue")] public string ResultValue { get; init; }

        [JsonProperty("IsWin")] public bool IsWin { get; init; }
    }
}
