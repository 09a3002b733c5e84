/*
 * HTTP transport contract with one method per verb. Each call returns a RequestResult, the value
 * that ParseHelper.Parse and ConnectionException read.
 */
using Talvotor.API.Models.Request;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Talvotor.API.Services.Base
{
    public interface IConnectionService : IDisposable
    {
        /// <summary>
        /// Headers are exposed as a dictionary the caller can change, not passed with each call.
        /// </summary>
        Dictionary<string, string> Headers { get; }
        /// <summary>
        /// requestTuneAction receives the HttpRequestMessage, so a caller can adjust a single
        /// request without touching the shared Headers.
        /// </summary>
        Task<RequestResult> GET(string url, CancellationToken? token = default, Action<HttpRequestMessage>? requestTuneAction = null);
        Task<RequestResult> GET(string url, HttpContent postData, CancellationToken? token = default, Action<HttpRequestMessage>? requestTuneAction = null);
        Task<RequestResult> POST(string url, HttpContent postData, CancellationToken? token = default, Action<HttpRequestMessage>? requestTuneAction = null);
        /// <summary>
        /// Sends key/value pairs in place of prepared HttpContent.
        /// </summary>
        Task<RequestResult> POST(string url, IEnumerable<KeyValuePair<string, string>> keyValuePairs, CancellationToken? token = default, Action<HttpRequestMessage>? requestTuneAction = null);
        Task<RequestResult> PUT(string url, HttpContent postData, CancellationToken? token = default, Action<HttpRequestMessage>? requestTuneAction = null);
        /// <summary>
        /// DELETE is the only verb whose body defaults to null.
        /// </summary>
        Task<RequestResult> DELETE(string url, HttpContent? postData = null, CancellationToken? token = default, Action<HttpRequestMessage>? requestTuneAction = null);
    }
}
