/*
 * Signs outgoing HTTP requests with OAuth 1.0 via TinyOAuth1. OAuthConnectionService sets
 * CreateHandlerFunc to build a TinyOAuthMessageHandler over an HttpClientHandler that accepts gzip
 * and deflate. The consumer key and secret, access token and token secret are read from
 * ApiSettings each time the factory runs, not when the service is constructed. The handler sets
 * the Authorization header on each request and then hands it to the inner handler.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using TinyOAuth1;

namespace Talvotor.API.Services.Base
{
    public class OAuthConnectionService : ConnectionService
    {
        public OAuthConnectionService()
        {
            CreateHandlerFunc = () =>
            {
                var c = new TinyOAuthConfig()
                {
                    ConsumerKey = ApiSettings.OAuthConsumerKey,
                    ConsumerSecret = ApiSettings.OAuthConsumerSecret
                };

                return new TinyOAuthMessageHandler
                (
                    innerHandler: new HttpClientHandler
                    {
                        AutomaticDecompression = System.Net.DecompressionMethods.GZip
                                                 | System.Net.DecompressionMethods.Deflate
                    },
                    config: c,
                    accessToken: ApiSettings.OAuthAccessToken,
                    accessTokenSecret: ApiSettings.OAuthTokenSecret
                );
            };
        }
    }

    internal class TinyOAuthMessageHandler : DelegatingHandler
    {
        private string _accessToken;
        private string _accessTokenSecret;
        private TinyOAuth _tinyOAuth;

        public TinyOAuthMessageHandler(HttpClientHandler innerHandler, TinyOAuthConfig config, string accessToken, string accessTokenSecret) : base(innerHandler)
        {
            _tinyOAuth = new TinyOAuth(config);
            _accessTokenSecret = accessTokenSecret;
            _accessToken = accessToken;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The signature covers the full absolute URI, query string included, and the HTTP
            // method, so the request must be complete before this point; a relative RequestUri
            // makes AbsoluteUri throw.
            request.Headers.Authorization = _tinyOAuth.GetAuthorizationHeader(_accessToken, _accessTokenSecret, request.RequestUri.AbsoluteUri, request.Method);
            
            return base.SendAsync(request, cancellationToken);
        }
    }
}
