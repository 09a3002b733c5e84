/*
 * Fetches application settings through the injected IAppSettingsService using the inherited
 * Intercept method, and wraps the raw response in AppSettingsData.
 */
using System.Threading.Tasks;
using Talvotor.API.Exceptions;
using Talvotor.API.Models.AppSettings;
using Talvotor.API.Services.AppSettings;
using Talvotor.Core.Model.Settings;
using Talvotor.Core.ViewModels.Base.Services;

namespace Talvotor.Core.Services.Settings
{
    public class AppSettingsVmService : BaseVMService, IAppSettingsVmService
    {
        private IAppSettingsService _appSettingsService;

        public AppSettingsVmService(IAppSettingsService appSettingsService)
        {
            _appSettingsService = appSettingsService;
        }

        public async Task<AppSettingsData?> GetAppSettings()
        {
            var response = await Intercept(() => _appSettingsService.GetAppSettings(), false);
            // A null response passes through as null, so callers must handle a missing settings
            // object rather than an empty one.
            return response is null ? null : new AppSettingsData(response);
        }
    }
}
