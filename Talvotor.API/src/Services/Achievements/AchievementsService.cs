/*
 * Client for an achievements API whose base address comes from ApiSettings.AchievementsHost. The
 * two reads turn an anonymous object into a dictionary and pass it to BaseService.Get, while
 * claiming a reward turns a similar object into string content for BaseService.Post. Every call
 * sends the api key, customer token and device id, and the optional cancellation token is passed
 * on unchanged.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Extensions;
using Talvotor.API.Models.Achievements;
using Talvotor.API.Services.Base;

namespace Talvotor.API.Services.Achievements
{
    public class AchievementsService : BaseService, IAchievementsService
    {
        private const string AchievementsInfoPath = "/achievements";
        private const string CustomerAchievements = "/customer/achievements";
        private const string ClaimRewardPath = "/achievement/claimreward";

        /// <summary>
        /// Builds a new Uri on each read, so it follows the setting's value at the time of each
        /// call.
        /// </summary>
        public override Uri Host => new Uri(ApiSettings.AchievementsHost);

        /// <summary>
        /// Fetches the general achievement list with no customer id, unlike the user-data and claim
        /// calls, which also send customer_id.
        /// </summary>
        public async Task<AchievementItemsInfoResponse> GetAchievementsInfo(string customerToken, string deviceId, CancellationToken? token = null) =>
            await Get<AchievementItemsInfoResponse>(AchievementsInfoPath, new
            {
                api_key = "YOUR_API_KEY",
                customer_token = customerToken,
                device_id = deviceId
            }.ToDictionary(), null, token);

        // ReSharper disable once SuggestBaseTypeForParameter
        public async Task<AchievementItemsUserDataResponse> GetAchievementsUserData(string customerId, string customerToken, string deviceId, CancellationToken? token = null) =>
            await Get<AchievementItemsUserDataResponse>(CustomerAchievements, new
            {
                api_key = "YOUR_API_KEY",
                customer_id = customerId,
                customer_token = customerToken,
                device_id = deviceId
            }.ToDictionary(), null, token);
        
        // ReSharper disable once SuggestBaseTypeForParameter
        public async Task<AchievementAwardResponse> ClaimReward(string customerId, string customerToken, string deviceId, int achievementId, CancellationToken? token = null) =>
            await Post<AchievementAwardResponse>(ClaimRewardPath, ToStringContent(new
            {
                api_key = "YOUR_API_KEY",
                customer_token = customerToken,
                device_id = deviceId,
                customer_id = customerId,
                achievement_id = achievementId,
            }), null, token);
    }
}
