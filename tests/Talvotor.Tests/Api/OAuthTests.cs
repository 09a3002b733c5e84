/*
 * Checks that a favourites request carries an OAuth 1.0a Authorization header whose HMAC-SHA1
 * signature can be rebuilt from what the server actually received. The test parses the header,
 * rebuilds the base string from its oauth values and the recorded raw URL with its own encoder,
 * signs it with the known secrets and compares the results.
 */
using System.Security.Cryptography;
using System.Text;
using Talvotor.API;
using Talvotor.API.Services.Favourites;

namespace Talvotor.Tests.Api;

[Collection("ApiSettings")]
public class OAuthTests
{
    [Fact]
    public async Task FavouritesRequest_CarriesHmacSha1Signature_ThatChecksOutAgainstTheRequest()
    {
        using var server = new LocalServer(200, "[\"p1\"]");
        ApiSettings.ProductsHost = server.Url;
        (ApiSettings.OAuthConsumerKey, ApiSettings.OAuthConsumerSecret) = ("ck", "c&s");
        (ApiSettings.OAuthAccessToken, ApiSettings.OAuthTokenSecret) = ("at", "t s");

        // The product id mixes a space, "+", "~" and a Cyrillic letter, so the query exercises
        // every escaping rule of the signature.
        var favourites = await new FavouritesService().GetFromFavourites("a b+c~д", new CancellationTokenSource());

        Assert.Equal(new[] { "p1" }, favourites.FavouriteProducts);
        var request = Assert.Single(server.Requests);
        var header = request.Headers["Authorization"]!;
        Assert.StartsWith("OAuth ", header);
        // Splitting on commas works because every value is percent-encoded, so a comma inside one
        // would appear as %2C.
        var oauth = header["OAuth ".Length..].Split(',').Select(p => p.Trim().Split('=', 2))
            .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1].Trim('"')));
        Assert.Equal(("ck", "at", "HMAC-SHA1"), (oauth["oauth_consumer_key"], oauth["oauth_token"], oauth["oauth_signature_method"]));

        // RFC 5849 3.4.1: every oauth_* parameter but the signature, plus the query, each
        // percent-encoded (3.6), sorted, joined; then METHOD & base URI & parameters.
        var path = request.RawUrl.Split('?')[0];
        var query = request.RawUrl.Split('?')[1].Split('&').Select(p => p.Split('='))
            .Select(p => (Uri.UnescapeDataString(p[0]), Uri.UnescapeDataString(p[1])));
        var parameters = oauth.Where(p => p.Key != "oauth_signature").Select(p => (p.Key, p.Value)).Concat(query)
            .Select(p => (Name: Encode(p.Item1), Value: Encode(p.Item2)))
            .OrderBy(p => p.Name, StringComparer.Ordinal).ThenBy(p => p.Value, StringComparer.Ordinal)
            .Select(p => p.Name + "=" + p.Value);
        var baseString = "GET&" + Encode(server.Url + path) + "&" + Encode(string.Join("&", parameters));
        // Each secret is encoded before joining: "c&s" becomes c%26s and "t s" becomes t%20s,
        // giving the key c%26s&t%20s.
        using var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(Encode("c&s") + "&" + Encode("t s")));

        Assert.Equal(Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(baseString))), oauth["oauth_signature"]);
    }

    /// <summary>
    /// RFC 5849 3.6: UTF-8 bytes, all but ALPHA / DIGIT / "-" / "." / "_" / "~" as %XX.
    /// </summary>
    private static string Encode(string value) => string.Concat(Encoding.UTF8.GetBytes(value).Select(b =>
        char.IsAsciiLetterOrDigit((char)b) || "-._~".Contains((char)b) ? ((char)b).ToString() : $"%{b:X2}"));
}
