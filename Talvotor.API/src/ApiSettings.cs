using System;

namespace Talvotor.API
{
    /// <summary>
    /// Keys, tokens and the host of every service. The hosts default to the shop's addresses; runs
    /// and tests point them at the stand-in server. A host is read on each request, and the URL is
    /// the host text followed by the path, so trailing slashes matter.
    /// </summary>
    public static class ApiSettings
    {
        #region keys and tokens
        public static string ApiKey { get; set; } = "YOUR_API_KEY";
        public static string SiteId { get; set; } = "YOUR_SITE_ID";
        public static string ApiToken { get; set; } = "YOUR_API_TOKEN";
        public static string OAuthConsumerKey { get; set; } = "YOUR_OAUTH_CONSUMER_KEY";
        public static string OAuthConsumerSecret { get; set; } = "YOUR_OAUTH_CONSUMER_SECRET";
        public static string OAuthAccessToken { get; set; } = "YOUR_OAUTH_ACCESS_TOKEN";
        public static string OAuthTokenSecret { get; set; } = "YOUR_OAUTH_TOKEN_SECRET";

        /// <summary>
        /// Identifies this device's basket; the basket service reads it on every request.
        /// </summary>
        public static Guid DeviceToken { get; set; }
        #endregion

        #region hosts
        public static string CabinetHost { get; set; } = "https://ls.musicstore.example/apic";
        public static string AchievementsHost { get; set; } = "https://ls.shop.example/apic";
        public static string AppSettingsHost { get; set; } = "https://api.settings.example/v2/";
        public static string CrmHost { get; set; } = "https://crm.shop.example/api/v5/";
        public static string Crm2Host { get; set; } = "https://api.bookservice.example/v1/mobile/";
        public static string CatalogueHost { get; set; } = "https://api.catalogue.example/v2/";
        public static string CustomerHost { get; set; } = "https://ls.musicshop.example/";
        /// <summary>
        /// Paths on this host start with "/", so it has no trailing slash.
        /// </summary>
        public static string ProductsHost { get; set; } = "https://products.shop.example";
        #endregion
    }
}
