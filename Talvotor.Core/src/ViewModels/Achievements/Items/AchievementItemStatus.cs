/*
 * Stages of an achievement, from not started to collected.
 */
namespace Talvotor.Core.ViewModels.Achievements.Items;

public enum AchievementItemStatus
{
    NotStarted,
    InProgress,
    NotCollected,
    Collected
}
