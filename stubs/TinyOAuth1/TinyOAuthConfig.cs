// Stand-in for TinyOAuth1 (not served here): the consumer credentials that sign requests.
namespace TinyOAuth1
{
    public class TinyOAuthConfig
    {
        public string ConsumerKey { get; set; } = string.Empty;
        public string ConsumerSecret { get; set; } = string.Empty;
    }
}
