/*
 * Contract for the wheel of fortune: its model, the award list, the customer's history and
 * claiming the repost award. Each call takes the customer token and device id, plus a
 * CancellationToken that defaults to none.
 */
using Talvotor.API.Models.WheelOfFortune.Award;
using Talvotor.API.Models.WheelOfFortune.Data;
using Talvotor.API.Models.WheelOfFortune.History;
using System.Threading;
using System.Threading.Tasks;

namespace Talvotor.API.Services.WheelOfFortune
{
    public interface IWheelOfFortuneService
    {
        Task<WheelModel> GetWheelModel(string customerToken, string deviceId, CancellationToken token = default);
        Task<WheelAwardsList> GetWheelAward(string customerToken, string deviceId, CancellationToken token = default);
        Task<WheelHistoryItemsList> GetWheelHistory(string customerToken, string deviceId, CancellationToken token = default);
        Task ClaimWheelRepostAward(string customerToken, string deviceId, CancellationToken token = default);
    }
}
