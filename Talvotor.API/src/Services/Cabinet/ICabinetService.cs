/*
 * Contract for a customer's personal account: the city list, sign-up and sign-in by a code sent to
 * a mobile number, profile and notification options, transaction history, and coupons. Sign-up and
 * sign-in both return a RegisterAuth. Most later calls carry a customer token and a device id.
 */
using Talvotor.API.Models.Cabinet;
using Talvotor.API.Models.Coupons;
using Talvotor.API.Models.Response;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Talvotor.API.Services.Cabinet
{
    public interface ICabinetService
    {
        Task<City> LoadCitiesList(CancellationTokenSource cancellationTokenSource);
        /// <summary>
        /// Sends a registration code to the mobile number, and Register takes that code back, so
        /// RegCodeSend has to run first.
        /// </summary>
        Task RegCodeSend(string mobile, CancellationTokenSource cancellationTokenSource);
        Task<RegisterAuth> Register(string code, string deviceId, string city, string mobile, string name, string surname,
            string birthdate, string gender, string email, string firebaseToken, CancellationTokenSource cancellationTokenSource);
        /// <summary>
        /// Pairs with AcquireToken the same way: send the code first, then exchange it together
        /// with the device id and firebase token for a RegisterAuth.
        /// </summary>
        Task AuthCodeSend(string mobile, CancellationTokenSource cancellationTokenSource);
        Task<RegisterAuth> AcquireToken(string code, string deviceId, string mobile, string firebaseToken, CancellationTokenSource cancellationTokenSource);
        Task<CustomerInfo> Info(string deviceId, string customerToken, CancellationTokenSource cancellationTokenSource);
        /// <summary>
        /// mobile and code default to null and come after the cancellation source, so a caller that
        /// leaves them out passes only the profile fields.
        /// </summary>
        Task<object> Edit(string deviceId, string customerToken, string name, string surname, string email, string city, string birthdate, string gender,
            CancellationTokenSource cancellationTokenSource, string mobile = null, string code = null);
        Task<Options> OptionsGet(string deviceId, string customerToken, CancellationTokenSource cancellationTokenSource);
        /// <summary>
        /// Sets the SMS, email and push switches together, so each call sends all three values.
        /// </summary>
        Task OptionsPost(string deviceId, string customerToken, bool smsOn, bool emailOn, bool pushesOn,
            CancellationTokenSource cancellationTokenSource);
        Task<string> GetPoscode(string customerToken, string deviceId, CancellationTokenSource cancellationTokenSource);
        /// <summary>
        /// Paged by shift and count, defaulting to five items from the start. This and the other
        /// history calls take an optional CancellationToken instead of a source.
        /// </summary>
        Task<List<Transaction>> GetTransactionHistory(string customerToken, string deviceId, int shift = 0, int count = 5, CancellationToken? cancellationToken = default);
        Task<List<TransactionDetailsItem>> GetTransactionHistoryDetails(string customerToken, string deviceId, long transactionId, CancellationToken? cancellationToken = default);
        Task<WheelOfFortuneTransactionDetails> GetWheelOfFortuneTransactionHistoryDetails(string customerToken, string deviceId, long transactionId, CancellationToken? cancellationToken = default);
        Task<List<Coupon>> GetCoupons(string customerToken, string deviceId, CancellationTokenSource cancellationTokenSource);
        /// <summary>
        /// Fetches one coupon by its id alone, with no customer token or device id.
        /// </summary>
        Task<CouponDetailed> GetCoupon(string couponId, CancellationTokenSource cancellationTokenSource);
        Task<List<CouponGift>> GetGiftCoupons(string customerToken, string deviceId, string shopKey, CancellationTokenSource cancellationTokenSource);
        Task<List<Coupon>> GetArchivedCoupons(string customerToken, string deviceId, CancellationTokenSource cancellationTokenSource);
        /// <summary>
        /// Requests a coupon for a shop key. The gift variant below takes an lpId in its place.
        /// </summary>
        Task<CouponRequestResponse> CouponRequest(string customerToken, string deviceId, string shopKey, CancellationToken cancellationToken = default);
        Task<CouponRequestResponse> CouponGiftRequest(string customerToken, string deviceId, string lpId, CancellationToken cancellationToken = default);
        Task UpdateFirebaseToken(string customerToken, string deviceId, string firebaseToken, CancellationToken cancellationToken = default);
    }
}
