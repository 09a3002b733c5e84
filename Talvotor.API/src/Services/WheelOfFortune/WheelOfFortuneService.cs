/*
 * Calls four lottery endpoints on the cabinet host, each with the same three values. The reads put
 * them in the query string, while spin and repost send them as a form body. No constructor is
 * declared, so BaseService's default applies: a plain ConnectionService with no default headers
 * and no logging.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Extensions;
using Talvotor.API.Models.WheelOfFortune.Award;
using Talvotor.API.Models.WheelOfFortune.Data;
using Talvotor.API.Models.WheelOfFortune.History;
using Talvotor.API.Services.Base;

namespace Talvotor.API.Services.WheelOfFortune
{
    /// <summary>
    /// Wheel of fortune on the cabinet host, beside its /lottery/details. Like every cabinet call,
    /// each one sends apiKey, customerToken and deviceId.
    /// </summary>
    public class WheelOfFortuneService : BaseService, IWheelOfFortuneService
    {
        /// <summary>
        /// A new Uri is built on each call, so CabinetHost may change between calls; these paths
        /// start with "/" and the default host has no trailing slash.
        /// </summary>
        public override Uri Host => new Uri(ApiSettings.CabinetHost);

        protected string _wheel = "/lottery/wheel";
        protected string _spin = "/lottery/spin";
        protected string _history = "/lottery/history";
        protected string _repost = "/lottery/repost";

        public async Task<WheelModel> GetWheelModel(string customerToken, string deviceId, CancellationToken token = default) =>
            await Get<WheelModel>(_wheel, Parameters(customerToken, deviceId), null, token);

        /// <summary>
        /// Spins the wheel; the answer holds the award won.
        /// </summary>
        public async Task<WheelAwardsList> GetWheelAward(string customerToken, string deviceId, CancellationToken token = default) =>
            await Post<WheelAwardsList>(_spin, Parameters(customerToken, deviceId), null, token);

        public async Task<WheelHistoryItemsList> GetWheelHistory(string customerToken, string deviceId, CancellationToken token = default) =>
            await Get<WheelHistoryItemsList>(_history, Parameters(customerToken, deviceId), null, token);

        /// <summary>
        /// The answer is parsed and then dropped, so a body that fails to parse still throws
        /// FormatException.
        /// </summary>
        public async Task ClaimWheelRepostAward(string customerToken, string deviceId, CancellationToken token = default) =>
            await Post<WheelRepostResponse>(_repost, Parameters(customerToken, deviceId), null, token);

        /// <summary>
        /// ApiSettings.ApiKey is read on every call, so a key set after the service was constructed
        /// is the one sent.
        /// </summary>
        private static Dictionary<string, string> Parameters(string customerToken, string deviceId) =>
            new { apiKey = ApiSettings.ApiKey, customerToken, deviceId }.ToDictionary();
    }
}
