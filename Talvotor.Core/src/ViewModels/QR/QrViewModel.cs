/*
 * Shows a point-of-sale code for the current customer and counts down its two-minute lifetime once
 * a second. GetCode requests the code with the stored customer token and device id, resets the
 * countdown on the main thread and starts the timer. Timer_Elapsed subtracts a second per tick
 * and, at zero, stops the timer, so CodeExpirationDisplayTime shows the expired text and the
 * refresh button appears. RefreshCodeCommand runs the same GetCode path again.
 */
using Talvotor.Core.Services.QR;
using Talvotor.Core.ViewModels.Base;
using MvvmCross.Commands;

namespace Talvotor.Core.ViewModels.QR;

using System.Timers;
using Transactions.Main;
using Localization.Home;

public class QrViewModel : BaseViewModel
{
    private const double CODE_EXPIRATION_TIME = 2; // Время жизни кода в минутах

    private readonly IQrVmService _qrVmService;

    public IMvxCommand CloseCommand { get; private set; } = null!;
    public IMvxCommand GoToTransactionsCommand { get; private set; } = null!;
    public IMvxCommand RefreshCodeCommand { get; private set; } = null!;

    private TimeSpan _codeExpirationTime = TimeSpan.FromMinutes(CODE_EXPIRATION_TIME);
    private TimeSpan CodeExpirationTime
    {
        get => _codeExpirationTime;
        set
        {
            // Only a real change raises CodeExpirationDisplayTime, because that text is computed
            // from this field; IsRefreshButtonVisible has to be raised by the callers.
            if (SetProperty(ref _codeExpirationTime, value))
            {
                RaisePropertyChanged(nameof(CodeExpirationDisplayTime));
            }
        }
    }

    private string _code;
    public string Code
    {
        get => _code;
        private set => SetProperty(ref _code, value);
    }

    /// <summary>
    /// Formats the remaining time as minutes and seconds, for example 90 seconds left shows 01:30.
    /// </summary>
    public string CodeExpirationDisplayTime =>
        _codeExpirationTime == TimeSpan.Zero
            ? HomeResources.CodeExpired
            : _codeExpirationTime.ToString("mm\\:ss");

    public bool IsRefreshButtonVisible => _codeExpirationTime == TimeSpan.Zero;

    private System.Timers.Timer _timer;

    public QrViewModel(IQrVmService qrVmService)
    {
        _qrVmService = qrVmService;
        _timer = new System.Timers.Timer(1000);
        _timer.AutoReset = true;
        _timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
        InitializeCommands();
    }

    public override Task Initialize() => GetCode();

    private void InitializeCommands()
    {
        CloseCommand = new MvxCommand(() => NavigationService.Close(this));
        GoToTransactionsCommand = new MvxCommand(
            () => NavigationService.Navigate<TransactionsViewModel>());
        RefreshCodeCommand = new MvxAsyncCommand(async () => await GetCode());
    }

    private async Task GetCode()
    {
        IsLoading = true;

        try
        {
            string code = await _qrVmService.GetPosCode(AppSettings.CustomerToken, AppSettings.DeviceId, OnUnbindCTS);

            // Property changes are posted to the main thread for binding; IsRefreshButtonVisible
            // is raised by hand because the CodeExpirationTime setter does not cover it.
            InvokeOnMainThread(() =>
            {
                CodeExpirationTime = TimeSpan.FromMinutes(CODE_EXPIRATION_TIME);
                RaisePropertyChanged(nameof(IsRefreshButtonVisible));
                Code = code;
            });
            _timer.Start();
        }
        catch (Exception ex)
        {
            OnException(ex);
        }
        finally
        {
            IsLoading = false;
        }
    }

    private void Timer_Elapsed(object sender, ElapsedEventArgs e)
    {
        // System.Timers.Timer raises Elapsed on a pool thread, so the decrement and the stop are
        // run on the main thread; starting from 2:00, the 120th tick reaches zero.
        InvokeOnMainThread(() =>
        {
            CodeExpirationTime -= TimeSpan.FromSeconds(1);
            if (CodeExpirationTime.TotalMilliseconds <= 0)
            {
                _timer.Stop();
                RaisePropertyChanged(nameof(IsRefreshButtonVisible));
            }
        });
    }
}
