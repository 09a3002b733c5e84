/*
 * Snapshot of server settings copied from an AppSettingsResult. The platform version strings are
 * fixed after construction, while the icon and CRM version numbers stay settable.
 */
using Talvotor.API.Models.AppSettings;

namespace Talvotor.Core.Model.Settings;

public class AppSettingsData
{
    public AppSettingsData(AppSettingsResult result)
    {
        AndroidVersion = result.AndroidVersion;
        IosVersion = result.IosVersion;
        IconVersion = result.IconVersion;
        CrmVersion = result.CrmVersion;
    }

    public string AndroidVersion { get; init; }
    public string IosVersion { get; init; }
    public int IconVersion { get; set; }
    public int CrmVersion { get; set; }
}
