using System;
using System.Net;
using System.Net.Http;

namespace Talvotor.API.Models.Request
{
    /// <summary>
    /// Outcome of one request as the connection service saw it: the status and content of an
    /// answer, or the transport exception (unwrapped) and the reason for a cancellation.
    /// </summary>
    public class RequestResult
    {
        public bool Succeeded { get; set; }
        public Exception Exception { get; set; }
        public bool RequestCanceled { get; set; }
        public RequestCancelReason RequestCancelReason { get; set; }
        public HttpStatusCode ResponseCode { get; set; }
        public HttpContent ResponseContent { get; set; }

        /// <summary>
        /// True only for a 2xx answer; a request that got no answer has no status.
        /// </summary>
        public bool IsSuccessStatusCode() => (int)ResponseCode >= 200 && (int)ResponseCode <= 299;
    }
}
