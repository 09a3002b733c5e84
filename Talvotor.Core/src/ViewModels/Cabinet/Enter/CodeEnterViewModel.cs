/*
 * Checks the SMS code and finishes whichever flow opened the screen: registration, sign-in or a
 * phone change. The origin comes in through Prepare. When the view is created a 59-second
 * countdown starts; when it runs out CanResend turns on and the resend command is re-evaluated.
 * Next sends the code with the profile or phone data held in AppSettings and navigates on success.
 * Resend restarts the countdown and requests a new code of the kind that matches the origin.
 */
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Cabinet;
using Talvotor.Core.Services.Cabinet;
using Talvotor.Core.Extensions;
using Talvotor.Core.Enums;
using Talvotor.API.Models.Cabinet;
using MvvmCross;
using MvvmCross.Commands;
using Timer = System.Timers.Timer;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;
using Talvotor.Core.Localization.Cabinet;
using Talvotor.Core.Services;
using Talvotor.Core.Model.Bundle;

namespace Talvotor.Core.ViewModels.Cabinet.Enter;

public class CodeEnterViewModel : NextViewModel<PhoneEnterBundle>
{
    private readonly IAnalyticsService _analyticsService;
    public CodeEnterViewModel(IAnalyticsService analyticsService)
    {
        Title = CabinetResources.Code;
        _analyticsService = analyticsService;
    }

    /// <summary>
    /// The countdown never exceeds 59, so UpdateTimerSeconds can show it with a fixed 00 minutes
    /// part, starting at 00:59.
    /// </summary>
    private const int CodeSendTimerSeconds = 59;

    CameFromConfirmCode? _cameFromConfirmCode;

    private Timer _timer;
    private int _leftSeconds;

    public override void Prepare(PhoneEnterBundle parameter)
    {
        _cameFromConfirmCode = parameter.CameFromConfirmCode;
    }

    public override void ViewCreated()
    {
        base.ViewCreated();

        // InitTimer must run before StartTimer, which uses the timer without a null check.
        InitTimer();
        StartTimer();
    }

    #region bindable properties

    public string InfoText => CabinetResources.CodeInfoText;
    public string CodePlaceholder => CabinetResources.Code;
    public string ResendText => CabinetResources.ResendCode;
    public string EnterSmsCodeText => CabinetResources.EnterSmsCode;
    public string WaitSmsText => CabinetResources.WaitSms;

    private string _confirmCode;

    public string ConfirmCode
    {
        get => _confirmCode;
        set
        {
            if (SetProperty(ref _confirmCode, value))
            {
                // Recomputed only when the value actually changes; Next needs at least six
                // characters.
                NextEnabled = !string.IsNullOrEmpty(value) && value.Length > 5;
            }
        }
    }

    private string _timerSeconds;

    public string TimerSeconds
    {
        get => _timerSeconds;
        set => SetProperty(ref _timerSeconds, value);
    }

    private bool _canResent;

    public bool CanResend
    {
        get => _canResent;
        set => SetProperty(ref _canResent, value);
    }

    #endregion

    #region services

    private ICabinetVmService _cabinetVmService;

    protected ICabinetVmService CabinetVmService =>
        _cabinetVmService ?? (_cabinetVmService = Mvx.IoCProvider.Resolve<ICabinetVmService>());

    #endregion

    #region commands

    private IMvxCommand _resendCommand;

    /// <summary>
    /// CanResendExec gates the command on CanResend, and the false argument stops a second run from
    /// starting while one is still in progress.
    /// </summary>
    public IMvxCommand ResendCommand => _resendCommand ??
                                        (_resendCommand =
                                            new MvxAsyncCommand(OnResendExecute, CanResendExec, false));

    
    #endregion
    
    #region private methods

    protected override async void OnNextExecute()
    {
        IsLoading = true;
        bool success = false;
        
        // With no origin, success stays false and nothing navigates.
        if (_cameFromConfirmCode != null)
        {
            if (_cameFromConfirmCode == CameFromConfirmCode.RegistrationViewModel)
            {
                // Registration sends the code together with the profile RegisterViewModel stored
                // in AppSettings, then opens city selection with Registration as the origin.
                success = await CabinetVmService.Register(ConfirmCode, AppSettings.UsersCity,
                    AppSettings.UsersPhone.AllNumbersFromString(), AppSettings.UsersName, AppSettings.UsersSurname,
                    AppSettings.UsersBirthdate, AppSettings.UsersGender, AppSettings.UsersEmail, OnUnbindCTS);
                IsLoading = false;

                if (success)
                {
                    await NavigationService.Navigate<CityViewModel, object>(CameFromCity.Registration);
                }

                return;
            }
            else if (_cameFromConfirmCode == CameFromConfirmCode.ByPhoneEnterViewModel)
            {
                // The profile is requested whatever AcquireToken returned, and it is copied into
                // AppSettings with the stored phone replaced by the server's value. The main
                // screen opens only when the token step succeeded.
                success = await CabinetVmService.AcquireToken(ConfirmCode, AppSettings.UsersPhone.AllNumbersFromString(), OnUnbindCTS);
                CustomerInfo info = await CabinetVmService.Info(OnUnbindCTS);
                if (info != null)
                {
                    AppSettings.UsersName = info.Name;
                    AppSettings.UsersSurname = info.Surname;
                    // A missing birthdate becomes null; otherwise it is stored as yyyy-MM-dd text.
                    AppSettings.UsersBirthdate = info.Birthdate?.ToString("yyyy-MM-dd");
                    AppSettings.UsersGender = info.Gender;
                    AppSettings.UsersEmail = info.Email;
                    AppSettings.UsersPhone = info.Mobile;
                    
                    AppSettings.UsersCity = info.City;
                }

                IsLoading = false;

                if (success)
                {
                    if (info != null)
                    {
                        // Analytics is told of the sign-in only when both the token and the
                        // profile were obtained.
                        _analyticsService.OnAuth(info.CustomerId);
                    }
                    await NavigationService.Navigate<MainViewModel>();
                }

                return;
            }
            else if (_cameFromConfirmCode == CameFromConfirmCode.EditPhone)
            {
                // A phone change resends the stored profile with the new phone and the code. This
                // branch falls through to the shared ending, which closes the screen on success.
                success = await CabinetVmService.Edit(AppSettings.UsersName, AppSettings.UsersSurname,
                    AppSettings.UsersEmail, AppSettings.UsersCity, AppSettings.UsersBirthdate,
                    AppSettings.UsersGender, OnUnbindCTS, AppSettings.UsersPhone.AllNumbersFromString(), ConfirmCode);
            }
        }

        IsLoading = false;

        if (success)
        {
            await NavigationService.Close(this);
        }
    }

    private bool CanResendExec()
    {
        return CanResend;
    }
    
    private async Task OnResendExecute()
    {
        // The countdown restarts before the request, so resend stays off for another 59 seconds
        // even if the request fails.
        StartTimer();
        IsLoading = true;

        if (_cameFromConfirmCode != null)
        {
            // Registration and phone change request a registration code; sign-in requests an auth
            // code.
            if (_cameFromConfirmCode == CameFromConfirmCode.RegistrationViewModel ||
                _cameFromConfirmCode == CameFromConfirmCode.EditPhone)
            {
                await CabinetVmService.RegCodeSend(AppSettings.UsersPhone.AllNumbersFromString(), OnUnbindCTS);
            }
            else
            {
                await CabinetVmService.AuthCodeSend(AppSettings.UsersPhone.AllNumbersFromString(), OnUnbindCTS);
            }
        }

        IsLoading = false;
    }

    #region timer

    private void InitTimer()
    {
        _timer = new Timer(1000);
        _timer.Elapsed += TimerElapsed;
    }

    private void StartTimer()
    {
        CanResend = false;
        _leftSeconds = CodeSendTimerSeconds;
        UpdateTimerSeconds(_leftSeconds);
        _timer.Start();
    }

    private void TimerElapsed(object sender, ElapsedEventArgs e)
    {
        // The counter is decremented before the check, so from 59 the display runs down to 00:01
        // and the 59th tick reaches zero and stops the timer.
        if (--_leftSeconds <= 0)
        {
            StopTimer();
        }
        else
        {
            UpdateTimerSeconds(_leftSeconds);
        }
    }

    protected void UpdateTimerSeconds(int seconds)
    {
        TimerSeconds = $"00:{seconds:D2}";
    }

    private void StopTimer()
    {
        _timer?.Stop();
        // Bound controls re-query CanResendExec now that resend is allowed.
        CanResend = true;
        ResendCommand.RaiseCanExecuteChanged();
    }

    #endregion

    #region overrides

    public override void ViewDestroy(bool viewFinishing = true)
    {
        // Only a finishing view releases the timer.
        if (viewFinishing)
        {
            _timer?.Stop();
            _timer?.Dispose();
        }

        base.ViewDestroy(viewFinishing);
    }

    #endregion

    #endregion
}
