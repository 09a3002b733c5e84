namespace Talvotor.Core.Services;

/// <summary>
/// Opens links (tel:, mailto:, https:, whatsapp:...) in the app that handles them.
/// </summary>
public interface ILauncher
{
    bool CanLaunchUrl(string url);
    void LaunchUrl(string url);
}
