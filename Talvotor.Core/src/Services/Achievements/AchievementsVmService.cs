/*
 * Wraps the achievements API for view models. Each call reads the customer credentials from
 * AppSettings at call time and runs the request through the inherited Intercept method. A null
 * response becomes an empty result, so callers never receive null.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Exceptions;
using Talvotor.API.Models.Achievements;
using Talvotor.API.Services.Achievements;
using Talvotor.Core.ViewModels.Base.Services;
using MvvmCross;

namespace Talvotor.Core.Services.Achievements
{
    public class AchievementsVmService : BaseVMService, IAchievementsVmService
    {
        /// <summary>
        /// Resolved from the MvvmCross container on every access rather than cached, so the service
        /// must be registered before any method here runs.
        /// </summary>
        private static IAchievementsService AchievementsService => Mvx.IoCProvider!.Resolve<IAchievementsService>();

        public async Task<List<AchievementItemInfo>> GetAchievementsInfo(CancellationToken? token = null)
        {
            var response = await Intercept(() => AchievementsService.GetAchievementsInfo(AppSettings.CustomerToken, AppSettings.DeviceId, token), false);
            // A null response, or a response with a null Achievements list, yields a new empty
            // list.
            return response?.Achievements ?? new List<AchievementItemInfo>();
        }

        public async Task<List<AchievementItemUserData>> GetAchievementsUserData(CancellationToken? token = null)
        {
            var response = await Intercept(() => AchievementsService.GetAchievementsUserData(AppSettings.CustomerId, AppSettings.CustomerToken, AppSettings.DeviceId, token), false);
            return response?.Achievements ?? new List<AchievementItemUserData>();
        }

        public async Task<AchievementAwardResponse> ClaimReward(int achievementId, CancellationToken? token = null)
        {
            var response = await Intercept(() => AchievementsService.ClaimReward(AppSettings.CustomerId, AppSettings.CustomerToken, AppSettings.DeviceId, achievementId, token), false);
            // On a null response the caller gets a default-constructed AchievementAwardResponse
            // rather than null, so a missing response cannot be detected with a null check.
            return response ?? new AchievementAwardResponse();
        }
    }
}
