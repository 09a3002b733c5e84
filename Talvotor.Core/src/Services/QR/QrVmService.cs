/*
 * Fetches a POS code from the cabinet API and turns any failure into a user alert instead of an
 * exception. Connection errors show their localized message and other errors their raw message;
 * after an alert the caller gets null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Exceptions;
using Talvotor.API.Services.Cabinet;
using Talvotor.Core.Services.UserDialogs;
using MvvmCross;

namespace Talvotor.Core.Services.QR;

public class QrVmService : IQrVmService
{
    /// <summary>
    /// Resolved once when the instance is created, so the cabinet service must already be
    /// registered by then.
    /// </summary>
    private ICabinetService _cabinetApiService = Mvx.IoCProvider.Resolve<ICabinetService>();

    public async Task<string> GetPosCode(string customerToken,
                                         string deviceId,
                                         CancellationTokenSource        cancellationTokenSource)
    {
        try
        {
            return await _cabinetApiService.GetPoscode(customerToken, deviceId, cancellationTokenSource);
        }
        catch (ConnectionException e)
        {
            await Mvx.IoCProvider.Resolve<IUserDialogs>().Alert(e.LocalizedMessage);
        }
        catch (Exception e)
        {
            await Mvx.IoCProvider.Resolve<IUserDialogs>().Alert(e.Message);
        }

        return null;
    }
}
