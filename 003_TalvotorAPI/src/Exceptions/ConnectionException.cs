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
        }
    }
}
