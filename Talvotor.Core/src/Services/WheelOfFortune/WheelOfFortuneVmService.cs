/*
 * Wraps the wheel-of-fortune API calls. Each call passes the customer token and device id from
 * AppSettings and goes through the base class's Intercept. A null result for the model, awards or
 * history is replaced with a new object, so callers can use these results without null checks.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Models.WheelOfFortune.Award;
using Talvotor.API.Models.WheelOfFortune.Data;
using Talvotor.API.Models.WheelOfFortune.History;
using Talvotor.API.Services.WheelOfFortune;
using Talvotor.Core.ViewModels.Base.Services;
using MvvmCross;

namespace Talvotor.Core.Services.WheelOfFortune;

public class WheelOfFortuneVmService : BaseVMService, IWheelOfFortuneVmService
{
    /// <summary>
    /// Resolved on each access, like the other VM services, instead of being held in a field.
    /// </summary>
    private static IWheelOfFortuneService WheelOfFortuneService => Mvx.IoCProvider.Resolve<IWheelOfFortuneService>();

    public async Task<WheelModel> GetWheelModel(CancellationToken token = default) =>
        await Intercept(
                        () => WheelOfFortuneService.GetWheelModel(AppSettings.CustomerToken, AppSettings.DeviceId, token)) ??
        new();

    public async Task<WheelAwardsList> GetWheelAward(CancellationToken token = default) 
    {
        // Declared nullable because Intercept can yield null, which the block below replaces.
        WheelAwardsList? result = await Intercept(
            () => WheelOfFortuneService.GetWheelAward(AppSettings.CustomerToken, AppSettings.DeviceId, token));

        if(result is null)
        {
            result = new WheelAwardsList();
            // The fallback gets an explicit empty Awards list so callers can enumerate it without
            // checking for null.
            result.Awards = new List<WheelAwardModel>();
        }

        return result;
    }

    public async Task<WheelHistoryItemsList> GetWheelHistory(CancellationToken token = default)
    {
        WheelHistoryItemsList? result = await Intercept(
            () => WheelOfFortuneService.GetWheelHistory(AppSettings.CustomerToken, AppSettings.DeviceId, token));

        if(result is null)
        {
            result = new WheelHistoryItemsList();
            // Same pattern as the awards fallback: an empty HistoryItems list keeps enumeration
            // free of null checks.
            result.HistoryItems = new List<WheelHistoryItem>();
        }

        return result;
    }

    /// <summary>
    /// Has no fallback: whatever Intercept returns is passed straight to the caller.
    /// </summary>
    public async Task<bool> ClaimWheelRepostAward(CancellationToken token = default) =>
        await Intercept(
            () => WheelOfFortuneService.ClaimWheelRepostAward(AppSettings.CustomerToken, AppSettings.DeviceId, token));
}
