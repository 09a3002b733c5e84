/*
 * Declares wheel of fortune reads of the wheel, its awards and history, plus claiming the repost
 * award, which answers with a bool. Every token is optional.
 */
using Talvotor.API.Models.WheelOfFortune.Award;
using Talvotor.API.Models.WheelOfFortune.Data;
using Talvotor.API.Models.WheelOfFortune.History;

namespace Talvotor.Core.Services.WheelOfFortune;

public interface IWheelOfFortuneVmService
{
    Task<WheelModel> GetWheelModel(CancellationToken token = default);
    Task<WheelAwardsList> GetWheelAward(CancellationToken token = default);
    Task<WheelHistoryItemsList> GetWheelHistory(CancellationToken token = default);
    Task<bool> ClaimWheelRepostAward(CancellationToken token = default);
}
