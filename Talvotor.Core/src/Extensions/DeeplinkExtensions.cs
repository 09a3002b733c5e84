using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using JetBrains.Annotations;

namespace Talvotor.Core.Extensions
{
    [PublicAPI]
    public static class DeeplinkExtensions
    {
        public static Tuple<string, List<string>, Dictionary<string, string>> ParseDeeplink(this string deeplink)
        {
            if (string.IsNullOrEmpty(deeplink))
            {
                return null;
            }

            var schemeDelimiterPosition = deeplink.IndexOf("://", StringComparison.Ordinal);
            var urlScheme = schemeDelimiterPosition == -1
                ? deeplink
                : deeplink.Substring(0, deeplink.IndexOf("://", StringComparison.Ordinal));
            // With no "://" there is nothing after the scheme, so the routing string is empty.
            var routingString = schemeDelimiterPosition == -1 ? string.Empty : deeplink.Substring(schemeDelimiterPosition + 3);
            var routing = routingString.Contains("/") ? routingString.Split('/').ToList() : new List<string>();

            var urlEncodedParams = routing.IsNullOrEmpty() ? routingString : routing.Last();
            var urlParameters = new Dictionary<string, string>();
            if (!urlEncodedParams.IsNullOrEmpty() && urlEncodedParams.Contains('='))
            {
                // A repeated key keeps its first value, and a pair without '=' is skipped.
                foreach (var pair in urlEncodedParams.Split('&').Where(x => x.Contains('=')))
                {
                    var key = HttpUtility.UrlDecode(pair.Split('=')[0]);
                    if (!urlParameters.ContainsKey(key))
                    {
                        // Only the text between the first and second '=' becomes the value, so
                        // "k=x=y" gives key "k" and value "x".
                        urlParameters[key] = HttpUtility.UrlDecode(pair.Split('=')[1]);
                    }
                }
            }
            return new Tuple<string, List<string>, Dictionary<string, string>>(urlScheme, routing, urlParameters);
        }

        /// <summary>
        /// Returns null when the parameter is absent, and a repeated parameter comes back as its
        /// values joined by commas.
        /// </summary>
        public static string GetParamValue(this string query, string param)
        {
            var parameters = HttpUtility.ParseQueryString(query);
            return parameters.Get(param);
        }

        public static void ParseDeeplink(
            this string deeplink,
            out string urlScheme,
            out List<string> routing,
            out Dictionary<string, string> urlParameters
        )
        {
            // Only these four escapes are undone, so any other percent sequence stays as it is in
            // segments, keys and values.
            deeplink = deeplink
                .Replace("%3A", ":")
                .Replace("%2F", "/")
                .Replace("%3D", "=")
                .Replace("%26", "&");
            // The deeplink must contain "://"; without it IndexOf returns -1 and Substring throws.
            urlScheme = deeplink.Substring(0, deeplink.IndexOf("://", StringComparison.Ordinal));
            var routingString = deeplink.Substring(deeplink.IndexOf("://", StringComparison.Ordinal) + 3);
            routing = routingString.Contains("/") ? routingString.Split('/').ToList() : new List<string>();

            var urlEncodedParams = routing.IsNullOrEmpty() ? routingString : routing.Last();
            if (!routing.IsNullOrEmpty())
            {
                routing.RemoveAt(routing.Count - 1);
            }
            urlParameters = new Dictionary<string, string>();
            if (!urlEncodedParams.IsNullOrEmpty() && urlEncodedParams.Contains('='))
            {
                foreach (var pair in urlEncodedParams.Split('&').Where(x => x.Contains('=')))
                {
                    var key = pair.Split('=')[0];
                    if (!urlParameters.ContainsKey(key))
                    {
                        urlParameters[key] = pair.Split('=')[1];
                    }
                }
            }
        }
    }
}
