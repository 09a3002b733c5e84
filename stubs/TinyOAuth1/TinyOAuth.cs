// Stand-in for TinyOAuth1 (not served here): the OAuth 1.0a HMAC-SHA1 Authorization header of RFC 5849.
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;

namespace TinyOAuth1
{
    public class TinyOAuth
    {
        private readonly TinyOAuthConfig _config;

        public TinyOAuth(TinyOAuthConfig config)
        {
            _config = config;
        }

        /// <summary>
        /// Signs the method and URL (its query parameters included) with the consumer secret and
        /// the token secret (RFC 5849 3.4.2), and returns the "OAuth" header (3.5.1).
        /// </summary>
        public AuthenticationHeaderValue GetAuthorizationHeader(string accessToken, string accessTokenSecret, string url, HttpMethod httpMethod)
        {
            var oauth = new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                ["oauth_consumer_key"] = _config.ConsumerKey,
                ["oauth_token"] = accessToken,
                ["oauth_signature_method"] = "HMAC-SHA1",
                ["oauth_timestamp"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(),
                ["oauth_nonce"] = Guid.NewGuid().ToString("N"),
                ["oauth_version"] = "1.0"
            };

            var uri = new Uri(url);
            var parameters = oauth.Select(p => (Encode(p.Key), Encode(p.Value))).ToList();
            foreach (var pair in uri.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var nameValue = pair.Split('=', 2);
                parameters.Add((Encode(Decode(nameValue[0])), Encode(nameValue.Length > 1 ? Decode(nameValue[1]) : string.Empty)));
            }
            var normalized = string.Join("&", parameters
                .OrderBy(p => p.Item1, StringComparer.Ordinal).ThenBy(p => p.Item2, StringComparer.Ordinal)
                .Select(p => p.Item1 + "=" + p.Item2));

            var baseUri = uri.Scheme.ToLowerInvariant() + "://" + uri.Host.ToLowerInvariant()
                          + (uri.IsDefaultPort ? string.Empty : ":" + uri.Port) + uri.AbsolutePath;
            var baseString = httpMethod.Method.ToUpperInvariant() + "&" + Encode(baseUri) + "&" + Encode(normalized);
            var key = Encode(_config.ConsumerSecret) + "&" + Encode(accessTokenSecret ?? string.Empty);
            using var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(key));
            oauth["oauth_signature"] = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(baseString)));

            return new AuthenticationHeaderValue("OAuth",
                string.Join(",", oauth.Select(p => Encode(p.Key) + "=\"" + Encode(p.Value) + "\"")));
        }

        /// <summary>
        /// RFC 3986 percent-encoding of UTF-8 bytes: only ALPHA, DIGIT and "-._~" stay as they are.
        /// </summary>
        private static string Encode(string value) => Uri.EscapeDataString(value ?? string.Empty);

        /// <summary>
        /// A query as sent may carry "+" for a space (form encoding).
        /// </summary>
        private static string Decode(string value) => Uri.UnescapeDataString(value.Replace('+', ' '));
    }
}
