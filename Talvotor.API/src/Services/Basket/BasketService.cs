/*
 * Reads and changes the basket on the catalogue host, tagging every request through
 * AddDeviceToken. Paths are relative and are joined straight onto the host text; item paths append
 * the escaped product id. Reads take a cancellation token from the caller, while add, single-item
 * lookup and delete calls do not.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Logging;
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Catalogue;
using Talvotor.API.Services.Base;

namespace Talvotor.API.Services.Basket
{
    /// <summary>
    /// Basket client on the catalogue host, with the catalogue's credentials. Each request names
    /// the basket by the DeviceToken header, read from ApiSettings when the request is made, so a
    /// new token after an order starts a new basket.
    /// </summary>
    public class BasketService : BaseService, IBasketService
    {
        /// <summary>
        /// A new Uri is built on each call, so a changed CatalogueHost applies to the next request.
        /// </summary>
        public override Uri Host => new Uri(ApiSettings.CatalogueHost);

        protected string BASKET_URL = "basket";
        protected string VERSION_URL = "basket/version";
        protected string VALIDITY_URL = "basket/validity";
        protected string AMOUNT_URL = "basket/amount";
        protected string QUANTITY_URL = "basket/quantity";
        protected string ITEMS_URL = "basket/items";

        /// <summary>
        /// The static ConnectionService property builds a fresh instance each time it is read; it
        /// is read once here, so each BasketService owns one client carrying the catalogue headers.
        /// </summary>
        public BasketService() : base(ConnectionService, MvxLogHost.Default) { }

        /// <summary>
        /// Short-circuits: an empty versionId returns true with no request; otherwise a server
        /// version of "v6" against "v5", or a null answer, also gives true.
        /// </summary>
        public async Task<bool> IsNeedToLoad(string versionId, CancellationToken cancellationToken) =>
            string.IsNullOrEmpty(versionId)
            || (await Get<BasketModel>(VERSION_URL, null, null, cancellationToken, AddDeviceToken))?.VersionId != versionId;

        public async Task<BasketModel> GetBasket(CancellationToken cancellationToken) =>
            await Get<BasketModel>(BASKET_URL, null, null, cancellationToken, AddDeviceToken);

        /// <summary>
        /// The answer is parsed as a plain object and then dropped; only a failure is reported to
        /// the caller.
        /// </summary>
        public async Task AddProductToBasket(string groupId, string productId) =>
            await Post<object>(ITEMS_URL, ToStringContent(new { GroupId = groupId, ProductId = productId }), configureMessageAction: AddDeviceToken);

        public async Task<ProductQuantity> BasketProductQuantity(string productId) =>
            await Get<ProductQuantity>(ItemUrl(productId), addRequestCustomization: AddDeviceToken);

        public async Task DeleteBasketProduct(string productId) =>
            await Delete(ItemUrl(productId), addRequestCustomization: AddDeviceToken);

        /// <summary>
        /// A null versionId is sent as "versionId=".
        /// </summary>
        public async Task<BasketValidity> CheckBasketValidity(string versionId, CancellationToken cancellationToken) =>
            await Get<BasketValidity>(VALIDITY_URL, new Dictionary<string, string> { { "versionId", versionId ?? string.Empty } }, null, cancellationToken, AddDeviceToken);

        public async Task<BasketAmount> GetBasketSummaryAmount(CancellationToken cancellationToken) =>
            await Get<BasketAmount>(AMOUNT_URL, null, null, cancellationToken, AddDeviceToken);

        public async Task<ProductQuantity> ChangeQuantity(string productId, float quantity, CancellationToken cancellationToken) =>
            await Post<ProductQuantity>(ItemUrl(productId), ToStringContent(new { Quantity = quantity }), null, cancellationToken, AddDeviceToken);

        /// <summary>
        /// A null answer counts as a quantity of 0.
        /// </summary>
        public async Task<int> GetQuantity() =>
            (int)((await Get<ProductQuantity>(QUANTITY_URL, addRequestCustomization: AddDeviceToken))?.Quantity ?? 0);

        public async Task DeleteAllItems() =>
            await Delete(BASKET_URL, addRequestCustomization: AddDeviceToken);

        /// <summary>
        /// Escaping keeps the id a single path segment: "a/b" becomes "basket/items/a%2Fb".
        /// </summary>
        private string ItemUrl(string productId) => ITEMS_URL + "/" + Uri.EscapeDataString(productId);

        private void AddDeviceToken(HttpRequestMessage message)
        {
            // Headers.Add validates the name and value, unlike the default headers; the Guid is
            // written in its hyphenated form.
            message.Headers.Add("DeviceToken", ApiSettings.DeviceToken.ToString());
        }

        /// <summary>
        /// A new connection service with the catalogue's key and company headers.
        /// </summary>
        private static IConnectionService ConnectionService => new ConnectionService
        {
            Headers =
            {
                {"ApiKey", "YOUR_CATALOGUE_API_KEY"},
                {"Company", "YOUR_COMPANY_ID"},
            }
        };
    }
}
