/*
 * Fetches achievement descriptions and the user's own data, and claims an achievement's reward by
 * id; each call takes an optional cancellation token.
 */
using Talvotor.API.Models.Achievements;

namespace Talvotor.Core.Services.Achievements
{
    public interface IAchievementsVmService
    {
        Task<List<AchievementItemInfo>> GetAchievementsInfo(CancellationToken? token = null);
        Task<List<AchievementItemUserData>> GetAchievementsUserData(CancellationToken? token = null);
        Task<AchievementAwardResponse> ClaimReward(int achievementId, CancellationToken? token = null);
    }
}
