/*
 * Contract for fetching achievement definitions and a customer's progress, and for claiming an
 * achievement's reward. Every call carries the customer token and device id. The per-user calls
 * also take the customer id, and each one accepts an optional cancellation token.
 */
using Talvotor.API.Models.Achievements;
using System.Threading;
using System.Threading.Tasks;

namespace Talvotor.API.Services.Achievements
{
    public interface IAchievementsService
    {
        public Task<AchievementItemsInfoResponse> GetAchievementsInfo(string customerToken, string deviceId, CancellationToken? token = default);
        public Task<AchievementItemsUserDataResponse> GetAchievementsUserData(string customerId, string customerToken, string deviceId, CancellationToken? token = default);
        public Task<AchievementAwardResponse> ClaimReward(string customerId, string customerToken, string deviceId, int achievementId, CancellationToken? token = default);
    }
}
