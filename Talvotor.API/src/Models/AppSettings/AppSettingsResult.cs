/*
 * Carries Android and iOS version strings, which can be set only at initialization, plus mutable
 * integer icon and CRM versions.
 */
namespace Talvotor.API.Models.AppSettings
{
    public class AppSettingsResult
    {
        public string AndroidVersion { get; init; }
        public string IosVersion { get; init; }
        public int IconVersion { get; set; }
        public int CrmVersion { get; set; }
    }
}
