/*
 * Declares reading app settings, which may come back as null.
 */
using Talvotor.Core.Model.Settings;

namespace Talvotor.Core.Services.Settings
{
    public interface IAppSettingsVmService
    {
        Task<AppSettingsData?> GetAppSettings();
    }
}
