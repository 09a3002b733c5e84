/*
 * Fetches app settings from ApiSettings.AppSettingsHost through a connection service whose headers
 * carry ApiKey and Company values. GetAppSettings calls the inherited Get with only the relative
 * appsettings path.
 */
using System;
using System.Threading.Tasks;
using Talvotor.API.Models.AppSettings;
using Talvotor.API.Models.Response;
using Talvotor.API.Services.Base;
using MvvmCross.Logging;
using IConnectionService = Talvotor.API.Services.Base.IConnectionService;

namespace Talvotor.API.Services.AppSettings
{
    public class AppSettingsService : BaseService, IAppSettingsService
    {
        private const string AppSettings = "appsettings";

        public AppSettingsService() : base(ConnectionService, MvxLogHost.Default)
        {
        }

        public override Uri Host => new(ApiSettings.AppSettingsHost);

        public async Task<AppSettingsResult> GetAppSettings() => await this.Get<AppSettingsResult>(AppSettings);

        /// <summary>
        /// Builds a new ConnectionService on each read; the constructor reads it once, so each
        /// AppSettingsService instance gets its own connection service with its own header set.
        /// </summary>
        private static IConnectionService ConnectionService =>
            new Base.ConnectionService
            {
                Headers = {
                    {"ApiKey", "YOUR_API_KEY"},
                    {"Company", "YOUR_COMPANY_ID"}
                }
            };
    }
}
