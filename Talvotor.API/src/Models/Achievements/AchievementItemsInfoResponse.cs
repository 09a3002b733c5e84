/*
 * Wraps a list of achievement infos that can be set only at initialization.
 */
using System.Collections.Generic;

namespace Talvotor.API.Models.Achievements
{
    public class AchievementItemsInfoResponse
    {
        public List<AchievementItemInfo> Achievements { get; init; }
    }
}
