/*
 * Wraps a list of per-user achievement data that can be set only at initialization.
 */
using System.Collections.Generic;

namespace Talvotor.API.Models.Achievements
{
    public class AchievementItemsUserDataResponse
    {
        public List<AchievementItemUserData> Achievements { get; init; }
    }
}
