/*
 * Joins a path and an optional query onto the subclass's host, sends the request through the
 * injected connection service, and turns the RequestResult into a typed object or an exception.
 * Get, both Post overloads and Delete all pass through Check, which logs and throws when the
 * request did not succeed. The typed calls then parse the content as JSON, optionally through a
 * deserializer the caller supplies. The connection service and logger are fixed at construction
 * and serve every call of that instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Newtonsoft.Json;
using Talvotor.API.Exceptions;
using Talvotor.API.Helpers;
using Talvotor.API.Models.Parse;
using Talvotor.API.Models.Request;

namespace Talvotor.API.Services.Base
{
    /// <summary>
    /// Base of the REST clients. The URL is the Host text followed by the path and the escaped
    /// query. A failed request throws ConnectionException carrying its RequestResult; an answer is
    /// parsed as JSON, and a 204 gives null.
    /// </summary>
    public abstract class BaseService
    {
        private readonly IConnectionService _connectionService;
        private readonly ILogger _log;

        /// <summary>
        /// A subclass that declares no constructor gets a bare ConnectionService with no default
        /// headers and a logger that discards everything.
        /// </summary>
        protected BaseService() : this(new ConnectionService(), null)
        {
        }

        protected BaseService(IConnectionService connectionService, ILogger? log)
        {
            _connectionService = connectionService;
            // Substituting the null logger lets Check log without testing for null.
            _log = log ?? NullLogger.Instance;
        }

        /// <summary>
        /// Read on every BuildUrl, so a subclass that returns new Uri(ApiSettings...) picks up host
        /// changes between requests.
        /// </summary>
        public abstract Uri Host { get; }

        protected async Task<T> Get<T>(string url, Dictionary<string, string>? parameters = null, Func<string, ParseResult<T>>? customDeserializer = null,
            CancellationToken? cancellationToken = null, Action<HttpRequestMessage>? addRequestCustomization = null) where T : class =>
            await Parse(await _connectionService.GET(BuildUrl(url, parameters), cancellationToken, addRequestCustomization), customDeserializer);

        protected async Task<T> Post<T>(string url, HttpContent postData, Func<string, ParseResult<T>>? customDeserializer = null,
            CancellationToken? cancellationToken = null, Action<HttpRequestMessage>? configureMessageAction = null) where T : class =>
            await Parse(await _connectionService.POST(BuildUrl(url), postData, cancellationToken, configureMessageAction), customDeserializer);

        /// <summary>
        /// A dictionary argument binds to this overload, not the HttpContent one, so its pairs go
        /// to the connection service's key-value POST, which ConnectionService sends form-encoded.
        /// </summary>
        protected async Task<T> Post<T>(string url, IEnumerable<KeyValuePair<string, string>> keyValuePairs, Func<string, ParseResult<T>>? customDeserializer = null,
            CancellationToken? cancellationToken = null, Action<HttpRequestMessage>? configureMessageAction = null) where T : class =>
            await Parse(await _connectionService.POST(BuildUrl(url), keyValuePairs, cancellationToken, configureMessageAction), customDeserializer);

        /// <summary>
        /// Delete only checks for success and reads no content.
        /// </summary>
        protected async Task Delete(string url, HttpContent? content = null, CancellationToken? cancellationToken = null,
            Action<HttpRequestMessage>? addRequestCustomization = null) =>
            Check(await _connectionService.DELETE(BuildUrl(url), content, cancellationToken, addRequestCustomization));

        protected StringContent ToStringContent(object data) =>
            new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");

        private string BuildUrl(string path, Dictionary<string, string>? parameters = null)
        {
            // OriginalString keeps the host text exactly as configured; the normalised Uri text
            // would add a slash after a bare authority and turn "/posts" into a double slash.
            var url = Host.OriginalString + path;
            if (parameters == null || parameters.Count == 0)
            {
                return url;
            }
            // Example: path "basket/validity" with {versionId: "a b"} gives
            // ".../basket/validity?versionId=a%20b"; a null value is sent as "versionId=".
            var query = string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
            // Contains looks at the whole URL, so a path that already carries a query gets "&" and
            // not a second "?".
            return url + (url.Contains('?') ? "&" : "?") + query;
        }

        private void Check(RequestResult result)
        {
            if (!result.Succeeded)
            {
                // For a non-2xx answer the exception is null and the status is logged; for a
                // transport failure the status is the default and the reason tells why.
                _log.LogWarning(result.Exception, "Request failed: {Code} {Reason}", result.ResponseCode, result.RequestCancelReason);
                throw new ConnectionException(result);
            }
        }

        private async Task<T> Parse<T>(RequestResult result, Func<string, ParseResult<T>>? customDeserializer) where T : class
        {
            // Check runs first, so a failed request throws ConnectionException before any content
            // is read.
            Check(result);
            var parsed = await result.Parse(MediaTypeFormat.Json, customDeserializer);
            if (!parsed.Successful)
            {
                // A body that cannot be parsed surfaces as FormatException with the parser's
                // message, kept distinct from a ConnectionException.
                throw new FormatException(parsed.Error);
            }
            return parsed.ParsedObject;
        }
    }
}
