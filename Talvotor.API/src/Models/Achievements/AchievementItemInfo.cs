/*
 * Holds an achievement's integer id, an optional start date and its award.
 */
using System;

namespace Talvotor.API.Models.Achievements
{
    public class AchievementItemInfo
    {
        public int Id { get; set; }
        public DateTime? StartDate { get; set; }
        public AchievementAward Award { get; set; }
    }
}
