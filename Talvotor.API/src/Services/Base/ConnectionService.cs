/*
 * Holds one lazily built HttpClient and routes every verb through Send. Send copies the default
 * headers onto a fresh request, lets the caller adjust it, sends it, and folds either the answer
 * or the exception into a RequestResult. Headers is shared by all requests of the instance, and a
 * change to it shows on the next send. Callers such as BaseService decide what a failed result
 * means; nothing here retries.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Models.Request;

namespace Talvotor.API.Services.Base
{
    /// <summary>
    /// Sends requests with the default Headers and maps every outcome into a RequestResult; it
    /// throws nothing. The client and its handler are built on the first request.
    /// </summary>
    public class ConnectionService : IConnectionService
    {
        /// <summary>
        /// Built on the first use of Client and then reused for every request until Dispose.
        /// </summary>
        private HttpClient _client;

        public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Builds the message handler; runs once, when the first request is sent.
        /// </summary>
        protected Func<HttpMessageHandler> CreateHandlerFunc { get; set; } = () => new HttpClientHandler
        {
            AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
        };

        /// <summary>
        /// The handler function is read only here, so replacing CreateHandlerFunc after the first
        /// request has no effect.
        /// </summary>
        private HttpClient Client => _client ??= new HttpClient(CreateHandlerFunc());

        public Task<RequestResult> GET(string url, CancellationToken? token = default, Action<HttpRequestMessage>? requestTuneAction = null) =>
            Send(HttpMethod.Get, url, null, token, requestTuneAction);

        public Task<RequestResult> GET(string url, HttpContent postData, CancellationToken? token = default, Action<HttpRequestMessage>? requestTuneAction = null) =>
            Send(HttpMethod.Get, url, postData, token, requestTuneAction);

        public Task<RequestResult> POST(string url, HttpContent postData, CancellationToken? token = default, Action<HttpRequestMessage>? requestTuneAction = null) =>
            Send(HttpMethod.Post, url, postData, token, requestTuneAction);

        /// <summary>
        /// The pairs are sent as an application/x-www-form-urlencoded body.
        /// </summary>
        public Task<RequestResult> POST(string url, IEnumerable<KeyValuePair<string, string>> keyValuePairs, CancellationToken? token = default, Action<HttpRequestMessage>? requestTuneAction = null) =>
            Send(HttpMethod.Post, url, new FormUrlEncodedContent(keyValuePairs), token, requestTuneAction);

        public Task<RequestResult> PUT(string url, HttpContent postData, CancellationToken? token = default, Action<HttpRequestMessage>? requestTuneAction = null) =>
            Send(HttpMethod.Put, url, postData, token, requestTuneAction);

        public Task<RequestResult> DELETE(string url, HttpContent? postData = null, CancellationToken? token = default, Action<HttpRequestMessage>? requestTuneAction = null) =>
            Send(HttpMethod.Delete, url, postData, token, requestTuneAction);

        /// <summary>
        /// Default headers first, then the caller's tuning, so the tuning may replace them.
        /// </summary>
        private async Task<RequestResult> Send(HttpMethod method, string url, HttpContent? content, CancellationToken? token, Action<HttpRequestMessage>? requestTuneAction)
        {
            // A null token becomes None, which never cancels, so only the client's own timeout can
            // end the wait.
            var cancellationToken = token ?? CancellationToken.None;
            try
            {
                // Disposing the request also disposes the content passed in, so the same
                // HttpContent object cannot be sent a second time.
                using var request = new HttpRequestMessage(method, url) { Content = content };
                foreach (var header in Headers)
                {
                    // TryAddWithoutValidation skips the format checks of the typed header API; it
                    // returns false, without throwing, for a name that is not allowed among
                    // request headers.
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
                // BasketService uses this hook to add its DeviceToken header to each request.
                requestTuneAction?.Invoke(request);

                // A non-2xx answer does not throw; it comes back with Succeeded false and its
                // content, so callers can still read an error body.
                var response = await Client.SendAsync(request, cancellationToken);
                // The response is left undisposed because the caller reads ResponseContent after
                // Send returns.
                return new RequestResult
                {
                    Succeeded = response.IsSuccessStatusCode,
                    ResponseCode = response.StatusCode,
                    ResponseContent = response.Content
                };
            }
            catch (OperationCanceledException ex)
            {
                // Cancelled through the caller's token: a newer request replaces this one.
                // Otherwise the client gave up waiting.
                return new RequestResult
                {
                    Exception = ex,
                    RequestCanceled = true,
                    RequestCancelReason = cancellationToken.IsCancellationRequested ? RequestCancelReason.Replaced : RequestCancelReason.Timeout
                };
            }
            catch (Exception ex)
            {
                // Example: an unreachable host throws HttpRequestException and maps to
                // ConnectionFailed; any other exception, such as an invalid URL, gets None with
                // RequestCanceled left false.
                return new RequestResult
                {
                    Exception = ex,
                    RequestCancelReason = ex is HttpRequestException ? RequestCancelReason.ConnectionFailed : RequestCancelReason.None
                };
            }
        }

        public void Dispose()
        {
            // If no request was ever sent there is no client, and there is nothing to release.
            _client?.Dispose();
        }
    }
}
