/*
 * Declares reading a POS code for a customer token and device.
 */
namespace Talvotor.Core.Services.QR;

public interface IQrVmService
{
    Task<string> GetPosCode(string customerToken, string deviceId, CancellationTokenSource cancellationTokenSource);
}
