using Talvotor.Core.Model.Settings;

namespace Talvotor.Core.Services;

/// <summary>
/// Platform services of the running app.
/// </summary>
public interface ISystemService
{
    /// <summary>
    /// Switches the launcher icon to the given version.
    /// </summary>
    void UpdateAppIcon(int iconVersion);

    /// <summary>
    /// True when the store holds a newer version of the app than the one running.
    /// </summary>
    bool CheckUpdateAppData(AppSettingsData appSettingsData);
}
