using Talvotor.API.Models.Request;
using System;

namespace Talvotor.API.Exceptions
{
    /// <summary>
    /// The base message stays at its default, so request details must be read from RequestResult.
    /// </summary>
    public class ConnectionException : Exception
    {
        public RequestResult RequestResult { get; private set; }
        public string LocalizedMessage { get; private set; }

        public ConnectionException(RequestResult result)
        {
            RequestResult = result;
            // The text for the user: the server's answer, or the transport error when none came.
            LocalizedMessage = result?.Exception?.Message ?? result?.ResponseContent?.ReadAsStringAsync().GetAwaiter().GetResult();
        }
    }
}
