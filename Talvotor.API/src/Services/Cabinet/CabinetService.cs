/*
 * Wraps the cabinet host's endpoints: the city list, sign-up and login by SMS code, profile info
 * and edits, notification options, POS code, transaction history, coupons and Firebase token
 * updates. Each method builds a key-value set and hands it, with a relative path from the fields
 * below, to the inherited Get or Post. Every call carries the API key from ApiSettings, either as
 * a parameter or, for the city list, inside the path. A code is first requested with RegCodeSend
 * or AuthCodeSend and then exchanged through Register or AcquireToken for a RegisterAuth. Later
 * calls need a customerToken and a deviceId. The coupon methods rewrite each ImagePath into an
 * absolute URL on the host's authority, with the API key appended.
 */
using Microsoft.Extensions.Logging;
using Talvotor.API.Models.Cabinet;
using Talvotor.API.Models.Response;
using Talvotor.API.Services.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging.Abstractions;
using Talvotor.API.Extensions;

namespace Talvotor.API.Services.Cabinet
{
    public class CabinetService : BaseService, ICabinetService
    {
        /// <summary>
        /// This is an expression-bodied property, so every read builds a new Uri from
        /// ApiSettings.CabinetHost. The coupon methods read it to take its authority part.
        /// </summary>
        public override Uri Host => new Uri(ApiSettings.CabinetHost);

        /// <summary>
        /// Unlike the other paths, this one carries the API key as a query string, which is why
        /// LoadCitiesList sends no parameters. The initializer reads ApiSettings.ApiKey once, when
        /// the service instance is constructed.
        /// </summary>
        protected string _locationsList = "/locationslist?apiKey=" + ApiSettings.ApiKey;
        /// <summary>
        /// Relative endpoint paths passed to the inherited Get and Post. They are protected and not
        /// readonly, so a subclass can replace them.
        /// </summary>
        protected string _register = "/register";
        protected string _regCodeSend = "/regcode/send";
        protected string _authCodeSend = "/authcode/send";
        protected string _acquireToken = "/authcode/acquiretoken";
        protected string _info = "/info";
        protected string _edit = "/edit";
        protected string _options = "/options";
        protected string _poscode = "/poscode/get";
        protected string _history = "/gethistory";
        protected string _historyDetails = "/gethistorydetails";
        protected string _lotteryHistoryDetails = "/lottery/details";
        protected string _coupons = "/coupons";
        protected string _coupon = "/coupon";
        protected string _couponsGift = "/lp/preview";
        protected string _couponsArchive = "/coupons/archive";
        protected string _couponsRequest = "/lp/request";
        protected string _couponsRequestLottery = "/lp/RequestLottery";
        protected string _firebase = "/firebase";

        /// <summary>
        /// No parameter set is sent, because the key already sits in the query string of
        /// _locationsList.
        /// </summary>
        public async Task<City> LoadCitiesList(CancellationTokenSource cancellationTokenSource) =>
            await Get<City>(_locationsList, null, null, cancellationTokenSource.Token);

        /// <summary>
        /// Posts the API key and mobile number to the registration code path. The response is read
        /// as object and not returned.
        /// </summary>
        public async Task RegCodeSend(string mobile, CancellationTokenSource cancellationTokenSource) =>
            await Post<object>(_regCodeSend,
                new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("apiKey", ApiSettings.ApiKey),
                    new KeyValuePair<string, string>("mobile", mobile)
                },
                null, cancellationTokenSource.Token);

        /// <summary>
        /// Optional fields are added only when non-empty, so an empty birthdate, gender or Firebase
        /// token is left out of the form rather than sent blank. The Firebase token goes under the
        /// key firebase.
        /// </summary>
        public async Task<RegisterAuth> Register(
            string code, string deviceId, string city, string mobile, string name, string surname, string? birthdate, string? gender, string email, string? firebaseToken,
            CancellationTokenSource cancellationTokenSource)
        {
            var pairs = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("apiKey", ApiSettings.ApiKey),
                new KeyValuePair<string, string>("code", code),
                new KeyValuePair<string, string>("deviceId", deviceId),
                new KeyValuePair<string, string>("city", city),
                new KeyValuePair<string, string>("mobile", mobile),
                new KeyValuePair<string, string>("name", name),
                new KeyValuePair<string, string>("surname", surname),
                new KeyValuePair<string, string>("email", email),
            };
            if (!string.IsNullOrEmpty(birthdate))
            {
                pairs.Add(new KeyValuePair<string, string>("birthdate", birthdate!));
            }
            if (!string.IsNullOrEmpty(gender))
            {
                pairs.Add(new KeyValuePair<string, string>("gender", gender!));
            }
            if (!string.IsNullOrEmpty(firebaseToken))
            {
                pairs.Add(new KeyValuePair<string, string>("firebase", firebaseToken!));
            }

            return await Post<RegisterAuth>(
                _register, pairs,
                null, cancellationTokenSource.Token);
        }

        /// <summary>
        /// Sends the same two fields as RegCodeSend, posted to the auth code path. AcquireToken
        /// later takes a code together with the same mobile and a device id.
        /// </summary>
        public async Task AuthCodeSend(string mobile, CancellationTokenSource cancellationTokenSource) =>
            await Post<object>(_authCodeSend,
                new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("apiKey", ApiSettings.ApiKey),
                    new KeyValuePair<string, string>("mobile", mobile)
                },
                null, cancellationTokenSource.Token);

        /// <summary>
        /// Exchanges the code, device id and mobile for a RegisterAuth, the same response type as
        /// Register. As in Register, a null or empty Firebase token is omitted.
        /// </summary>
        public async Task<RegisterAuth> AcquireToken(string code, string deviceId, string mobile, string? firebaseToken, CancellationTokenSource cancellationTokenSource)
        {
            var pairs = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("apiKey", ApiSettings.ApiKey),
                new KeyValuePair<string, string>("code", code),
                new KeyValuePair<string, string>("deviceId", deviceId),
                new KeyValuePair<string, string>("mobile", mobile),
            };
            if (!string.IsNullOrEmpty(firebaseToken))
            {
                pairs.Add(new KeyValuePair<string, string>("firebase", firebaseToken!));
            }
            return await Post<RegisterAuth>(
                _acquireToken, pairs,
                null, cancellationTokenSource.Token);
        }

        /// <summary>
        /// The query parameters come from an anonymous object turned into a dictionary by the
        /// ToDictionary extension from Talvotor.API.Extensions. This one also carries siteId,
        /// unlike the other calls.
        /// </summary>
        public async Task<CustomerInfo> Info(string deviceId, string customerToken, CancellationTokenSource cancellationTokenSource) =>
            await Get<CustomerInfo>(_info, new { deviceId, customerToken, apiKey = ApiSettings.ApiKey, siteId = ApiSettings.SiteId }.ToDictionary(), null,
                cancellationTokenSource.Token);

        /// <summary>
        /// All profile fields are always posted, so the caller must pass current values for the
        /// ones it leaves unchanged. Changing the mobile needs both mobile and code. In that case
        /// the response is read as RegisterAuth, otherwise as CustomerInfo, and either is returned
        /// as object.
        /// </summary>
        public async Task<object> Edit(string deviceId, string customerToken, string name, string surname, string email, string city, string birthdate, string gender,
            CancellationTokenSource cancellationTokenSource, string? mobile = null, string? code = null)
        {
            var pairs = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("apiKey", ApiSettings.ApiKey),
                new KeyValuePair<string, string>("customerToken", customerToken),
                new KeyValuePair<string, string>("deviceId", deviceId),
                new KeyValuePair<string, string>("name", name),
                new KeyValuePair<string, string>("surname", surname),
                new KeyValuePair<string, string>("email", email),
                new KeyValuePair<string, string>("city", city),
                new KeyValuePair<string, string>("birthdate", birthdate),
                new KeyValuePair<string, string>("gender", gender),
            };

            // If only one of mobile and code is given, neither is sent and the request goes
            // through as a plain profile update.
            if (mobile != null && code != null)
            {
                pairs.Add(new KeyValuePair<string, string>("mobile", mobile!));
                pairs.Add(new KeyValuePair<string, string>("code", code!));

                return await Post<RegisterAuth>(_edit, pairs, null, cancellationTokenSource.Token);
            }

            return await Post<CustomerInfo>(_edit, pairs, null, cancellationTokenSource.Token);
        }

        public async Task<Options?> OptionsGet(string deviceId, string customerToken, CancellationTokenSource cancellationTokenSource) =>
            await Get<Options?>(_options, new { apiKey = ApiSettings.ApiKey, deviceId, customerToken }.ToDictionary(), null, cancellationTokenSource.Token);

        /// <summary>
        /// Each switch sets two server flags for its channel, the balance flag and the offers flag,
        /// to the same value. bool.ToString gives True or False, and ToLower turns that into true
        /// or false.
        /// </summary>
        public async Task OptionsPost(string deviceId, string customerToken, bool smsOn, bool emailOn, bool pushesOn, CancellationTokenSource cancellationTokenSource) =>
            await Post<object>(_options,
                new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("apiKey", ApiSettings.ApiKey),
                    new KeyValuePair<string, string>("customerToken", customerToken),
                    new KeyValuePair<string, string>("deviceId", deviceId),
                    new KeyValuePair<string, string>("ls_sms_ballance", smsOn.ToString().ToLower()),
                    new KeyValuePair<string, string>("ls_sms_offers", smsOn.ToString().ToLower()),
                    new KeyValuePair<string, string>("ls_email_ballance", emailOn.ToString().ToLower()),
                    new KeyValuePair<string, string>("ls_email_offers", emailOn.ToString().ToLower()),
                    new KeyValuePair<string, string>("ls_push_ballance", pushesOn.ToString().ToLower()),
                    new KeyValuePair<string, string>("ls_push_offers", pushesOn.ToString().ToLower())
                },
                null, cancellationTokenSource.Token);

        /// <summary>
        /// Posts a dictionary rather than a list of pairs. A null response gives a null code
        /// through the null-conditional access.
        /// </summary>
        public async Task<string?> GetPoscode(string customerToken, string deviceId, CancellationTokenSource cancellationTokenSource) =>
            (await Post<PoscodeResponse>(_poscode,
                new Dictionary<string, string>
                {
                    {"apiKey", ApiSettings.ApiKey },
                    {"customerToken", customerToken },
                    {"deviceId", deviceId }
                },
                null, cancellationTokenSource.Token))?.Code;

        /// <summary>
        /// The shift and count values are sent as strings, with count 5 by default, and lottery is
        /// always set to true. A null response or a missing Transactions list yields an empty list.
        /// This method takes a nullable CancellationToken instead of a source.
        /// </summary>
        public async Task<List<Transaction>> GetTransactionHistory(string customerToken, string deviceId, int shift = 0, int count = 5, CancellationToken? cancellationToken = null) =>
            (await Get<TransactionsResponse?>(_history,
                new { apiKey = ApiSettings.ApiKey, customerToken, deviceId, shift = shift.ToString(), count = count.ToString(), lottery = true }.ToDictionary(),
                null, cancellationToken))?.Transactions ?? new List<Transaction>();

        /// <summary>
        /// A missing response or a null Details value falls back to an empty list.
        /// </summary>
        public async Task<List<TransactionDetailsItem>> GetTransactionHistoryDetails(string customerToken, string deviceId, long transactionId, CancellationToken? cancellationToken = null) =>
            (await Get<TransactionDetailsResponse>(_historyDetails,
                new { apiKey = ApiSettings.ApiKey, customerToken, deviceId, transactionId }.ToDictionary(),
                null, cancellationToken))?.Details ?? new List<TransactionDetailsItem>();

        /// <summary>
        /// Unlike the two history calls above, there is no fallback here, so whatever Get returns,
        /// null included, is passed straight back.
        /// </summary>
        public async Task<WheelOfFortuneTransactionDetails?> GetWheelOfFortuneTransactionHistoryDetails(string customerToken, string deviceId, long transactionId, CancellationToken? cancellationToken = null) =>
            await Get<WheelOfFortuneTransactionDetails>(_lotteryHistoryDetails,
                new { apiKey = ApiSettings.ApiKey, customerToken, deviceId, transactionId }.ToDictionary(), null, cancellationToken);

        public async Task<List<Models.Coupons.Coupon>?> GetCoupons(string customerToken, string deviceId, CancellationTokenSource cancellationTokenSource)
        {
            var pairs = new Dictionary<string, string>
            {
                {"apiKey", ApiSettings.ApiKey },
                {"customerToken", customerToken },
                {"deviceId", deviceId }
            };
            var result = (await Get<CouponsResponse>(_coupons, pairs, null, cancellationTokenSource.Token))
                ?.Coupons;
            // Falling back to Enumerable.Empty lets a missing list skip the loop, but the null
            // itself is still returned to the caller.
            foreach (var coupon in result ?? Enumerable.Empty<Models.Coupons.Coupon>())
            {
                coupon.ImagePath = Host.GetLeftPart(UriPartial.Authority) + coupon.ImagePath + "?apiKey=" + ApiSettings.ApiKey;
            }
            return result;
        }

        public async Task<Models.Coupons.CouponDetailed> GetCoupon(string couponId, CancellationTokenSource cancellationTokenSource)
        {
            var pairs = new Dictionary<string, string>
            {
                {"apiKey", ApiSettings.ApiKey },
                {"key", couponId }
            };

            var result = await Get<Models.Coupons.CouponDetailed>(_coupon, pairs, null, cancellationTokenSource.Token);
            // Applies the same absolute image URL rewrite as GetCoupons, here to the single
            // detailed coupon.
            result.ImagePath = Host.GetLeftPart(UriPartial.Authority) + result.ImagePath + "?apiKey=" + ApiSettings.ApiKey;
            return result;
        }

        public async Task<List<Models.Coupons.CouponGift>?> GetGiftCoupons(string customerToken, string deviceId, string shopKey, CancellationTokenSource cancellationTokenSource)
        {
            var pairs = new Dictionary<string, string>
            {
                {"apiKey", ApiSettings.ApiKey },
                {"customerToken", customerToken },
                {"deviceId", deviceId },
                {"shopKey", shopKey }
            };
            // Gift coupons all get one fixed lottery image on the host, whatever image path the
            // server sent.
            var result = (await Post<CouponsGiftResponse>(_couponsGift, pairs, null, cancellationTokenSource.Token))?.RequestableLps;
            if (result != null)
            {
                foreach (var coupon in result!)
                {
                    coupon.ImagePath = Host.GetLeftPart(UriPartial.Authority) + "/image/lotterysquare?apiKey=" + ApiSettings.ApiKey;
                }
            }
            return result;
        }

        public async Task<List<Models.Coupons.Coupon>?> GetArchivedCoupons(string customerToken, string deviceId, CancellationTokenSource cancellationTokenSource)
        {
            var pairs = new Dictionary<string, string>
            {
                {"apiKey", ApiSettings.ApiKey },
                {"customerToken", customerToken },
                {"deviceId", deviceId }
            };
            // Applies the same image URL rewrite and null handling as GetCoupons, here to the
            // archived list.
            var result = (await Get<CouponsResponse>(_couponsArchive, pairs, null, cancellationTokenSource.Token))?.Coupons;
            foreach (var coupon in result ?? Enumerable.Empty<Models.Coupons.Coupon>())
            {
                coupon.ImagePath = Host.GetLeftPart(UriPartial.Authority) + coupon.ImagePath + "?apiKey=" + ApiSettings.ApiKey;
            }
            return result;
        }

        /// <summary>
        /// Posts the shop key with the customer credentials. This method takes a CancellationToken
        /// directly, which defaults to none.
        /// </summary>
        public async Task<CouponRequestResponse> CouponRequest(string customerToken, string deviceId, string shopKey, CancellationToken cancellationToken = default)
        {
            var pairs = new Dictionary<string, string>
            {
                {"apiKey", ApiSettings.ApiKey },
                {"customerToken", customerToken },
                {"deviceId", deviceId },
                {"shopKey", shopKey }
            };
            var result = await Post<CouponRequestResponse>(_couponsRequestLottery, pairs, null, cancellationToken);
            return result;
        }

        /// <summary>
        /// Sends lpId in place of the shop key and reads the same CouponRequestResponse type as
        /// CouponRequest.
        /// </summary>
        public async Task<CouponRequestResponse> CouponGiftRequest(string customerToken, string deviceId, string lpId, CancellationToken cancellationToken = default)
        {
            var pairs = new Dictionary<string, string>
            {
                {"apiKey", ApiSettings.ApiKey },
                {"customerToken", customerToken },
                {"deviceId", deviceId },
                {"lpId", lpId }
            };
            var result = await Post<CouponRequestResponse>(_couponsRequestLottery, pairs, null, cancellationToken);
            return result;
        }

        /// <summary>
        /// Uses the same firebase key as Register and AcquireToken. Unlike those methods, it sends
        /// the token even when it is empty.
        /// </summary>
        public async Task UpdateFirebaseToken(string customerToken, string deviceId, string firebaseToken, CancellationToken cancellationToken = default)
        {
            var pairs = new Dictionary<string, string>
            {
                {"apiKey", ApiSettings.ApiKey },
                {"customerToken", customerToken },
                {"deviceId", deviceId },
                {"firebase", firebaseToken }
            };
            await Post<object>(_firebase, pairs, null, cancellationToken);
        }
    }
}
