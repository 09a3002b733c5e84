/*
 * Contract for loading the app's settings in one call that takes no parameters and no
 * cancellation.
 */
using Talvotor.API.Models.AppSettings;
using System.Threading.Tasks;

namespace Talvotor.API.Services.AppSettings
{
    public interface IAppSettingsService
    {
        Task<AppSettingsResult> GetAppSettings();
    }
}
