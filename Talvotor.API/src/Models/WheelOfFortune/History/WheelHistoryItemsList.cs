/*
 * History list read from the LotteryRequests key into HistoryItems.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Talvotor.API.Models.WheelOfFortune.History
{
    public class WheelHistoryItemsList
    {
        [JsonProperty("LotteryRequests")]
        public List<WheelHistoryItem> HistoryItems { get; set; }
    }
}
