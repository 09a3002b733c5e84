/*
 * Runs the phone sign-in screen and limits how often codes can be requested. Next sends the number
 * to the cabinet service, whose answer leads either to registration or to code entry.
 * PhoneTimersManager keeps recent code-send times and a separate ban start time in preferences.
 * Each time the view appears, SetupTimers asks it whether a ban is running, and if so disables
 * Next and counts down until the ban ends. The same manager instance is passed to
 * RegisterViewModel, so both screens share one send history.
 */
using System;
using MvvmCross;
using MvvmCross.Commands;
using Talvotor.API.Models;
using Talvotor.Core.Enums;
using Talvotor.Core.Extensions;
using Talvotor.Core.Localization.Cabinet;
using Talvotor.Core.Model;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Provider.Preferences;
using Talvotor.Core.Services.Cabinet;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Cabinet.Register;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;
using Timer = System.Timers.Timer;

namespace Talvotor.Core.ViewModels.Cabinet.Enter;

public class ByPhoneEnterViewModel : NextViewModel
{
    private string _phoneNumber;
    private bool _phoneEnterRateExceeded;
    private string _timerSeconds;

    public string PhoneNumber
    {
        get => _phoneNumber;
        set
        {
            SetProperty(ref _phoneNumber, value);
            CheckNextEnabled();
        }
    }

    public bool PhoneEnterRateExceeded
    {
        get => _phoneEnterRateExceeded;
        set
        {
            SetProperty(ref _phoneEnterRateExceeded, value);
            CheckNextEnabled();
        }
    }

    public string TimerSeconds
    {
        get => _timerSeconds;
        set => SetProperty(ref _timerSeconds, value);
    }

    #region services

    private ICabinetVmService _cabinetVmService;
    #endregion

    private Timer _timer;
    private int _timerLeftSeconds;
    private PhoneTimersManager _phonesTimersManager;

    
    private IMvxCommand _phoneEditingCommand;

    public IMvxCommand PhoneEditingCommand
    {
        get => _phoneEditingCommand ?? (_phoneEditingCommand = new MvxCommand(OnPhoneEditExecute));
    }

    public ByPhoneEnterViewModel()
    {
        Title = CabinetResources.ByNumber;
        _cabinetVmService = Mvx.IoCProvider.Resolve<ICabinetVmService>();

        _phonesTimersManager = new PhoneTimersManager();
    }

    public override void Prepare()
    {
        base.Prepare();
    }

    void CheckNextEnabled()
    {
        // Next needs more than 18 characters of text, formatting included, and no active ban.
        // PhoneNumber and PhoneEnterRateExceeded both call this from their setters, so the button
        // follows either change.
        NextEnabled = PhoneNumber.IsNullOrEmpty() == false && PhoneNumber.Length > 18 && PhoneEnterRateExceeded == false;
    }

    protected override async void OnNextExecute()
    {
        IsLoading = true;
        // The digits-only number is stored before the request because CodeEnterViewModel later
        // reads AppSettings.UsersPhone to confirm or resend the code.
        AppSettings.UsersPhone = PhoneNumber.AllNumbersFromString();
        AuthType result = await _cabinetVmService.AuthCodeSend(PhoneNumber.AllNumbersFromString(), OnUnbindCTS);
        IsLoading = false;

        switch (result)
        {
            case AuthType.NotFound:
                /*
                 * переходим к регистрации
                 */
                await NavigationService.Navigate<RegisterViewModel, PhoneRegisterBundle>(
                    new PhoneRegisterBundle(_phonesTimersManager, PhoneNumber));
                break;

            // Only this branch records a send time here; for unknown numbers RegisterViewModel
            // records it when it sends its own code.
            case AuthType.Found:
                /*
                 * переходим к вводу кода подтверждения
                 */
                _phonesTimersManager.SavePhoneTime();
                await NavigationService.Navigate<CodeEnterViewModel, PhoneEnterBundle>(
                    new PhoneEnterBundle(CameFromConfirmCode.ByPhoneEnterViewModel));
                break;

            case AuthType.Error:
                break;
        }
    }


    private void OnPhoneEditExecute()
    {
        if (string.IsNullOrEmpty(PhoneNumber))
        {
            // Seeds the prefix only when the field is empty, so text already typed is left alone.
            PhoneNumber = "+ 7";
        }
    }
    
    #region timers

    private void SetupTimers()
    {
        // Item1 tells whether a stored ban is still running and Item2 how many seconds have passed
        // since it began. For example, a ban set 40 s ago leaves a 150 − 40 = 110 s countdown.
        var during = _phonesTimersManager.GetPhoneEnterBanTimerEnabled();
        PhoneEnterRateExceeded = during.Item1;
        if (during.Item1)
        {
            StartTimer(PhoneTimersManager.PhonesEnterBanTimerSeconds - during.Item2);
        }
        else
        {
            // With no running ban the send history is checked instead. Reaching the limit starts a
            // fresh full-length ban and stores its start, so it survives leaving the screen.
            var during1 = _phonesTimersManager.GetPhoneEnterDelayEnabled();
            PhoneEnterRateExceeded = during1;
            if (during1)
            {
                StartTimer(PhoneTimersManager.PhonesEnterBanTimerSeconds);
                _phonesTimersManager.SetPhoneEnterBan();
            }
        }
    }

    private void StartTimer(int timerSeconds)
    {
        _timer?.Stop();
        _timer?.Dispose();
        _timerLeftSeconds = timerSeconds;
        _timer = new Timer(1000);
        _timer.Elapsed += (s, e) =>
        {
            // Runs on a timer thread once a second. Reaching zero stops the timer and clears the
            // ban flag, whose setter re-evaluates Next.
            _timerLeftSeconds--;
            if (_timerLeftSeconds <= 0)
            {
                _timer?.Stop();
                PhoneEnterRateExceeded = false;
            }
            else
            {
                UpdateTimerSeconds(_timerLeftSeconds);
            }
        };

        UpdateTimerSeconds(_timerLeftSeconds);
        _timer.Start();
    }

    private void UpdateTimerSeconds(int currentSeconds)
    {
        // Builds zero-padded mm:ss text, e.g. 110 gives 1 and 50, shown as 01:50.
        int minutes = currentSeconds / 60;
        int seconds = currentSeconds % 60;

        TimerSeconds = $"{minutes:D2}:{seconds:D2}";
    }

    #region overrides

    public override void ViewAppearing()
    {
        base.ViewAppearing();
        // Rechecked on every appearance, so a ban that started or ended while the screen was
        // hidden is reflected.
        SetupTimers();
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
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

public class PhoneTimersManager
{
    public const string PhonesEnterBanTimerKey = "PhonesEnterBanTimer";
    public const string PhonesTimersListKey = "PhonesTimersList";
    /// <summary>
    /// A ban of PhonesEnterBanTimerSeconds starts once PhonesNumberLimit code sends fall within the
    /// last PhonesEnterDelaySeconds.
    /// </summary>
    public const int PhonesEnterBanTimerSeconds = 150;
    public const int PhonesEnterDelaySeconds = 150;
    public const int PhonesNumberLimit = 3;
    
    public PhoneTimersManager()
    {
        _preferencesProvider = Mvx.IoCProvider.Resolve<IPreferencesProvider>();
        _codesSendDatetimes = new HashSet<DateTime>();
    }
    
    public bool GetBanEnabled()
    {
        return GetPhoneEnterBanTimerEnabled().Item1 || GetPhoneEnterDelayEnabled();
    }

    public (bool Enabled, int during) GetPhoneEnterBanTimerEnabled()
    {
        // DateTime.MinValue is the fallback when nothing is stored, and it is treated as no ban.
        var time = Preferences.Get(nameof(PhonesEnterBanTimerKey), DateTime.MinValue);

        var during = IsIntervalExpired(time, PhonesEnterBanTimerSeconds);
        return (time != DateTime.MinValue && !during.Expired, during.during);
    }

    public void SetPhoneEnterBan()
    {
        Preferences.Set(nameof(PhonesEnterBanTimerKey), DateTime.Now);
    }

    private HashSet<DateTime> _codesSendDatetimes;
    private IPreferencesProvider _preferencesProvider;

    public bool GetPhoneEnterDelayEnabled()
    {
        IEnumerable<DateTime> timers = _preferencesProvider.LoadIEnumerable<DateTime>(PhonesTimersListKey);
        
        // The set is rebuilt from storage on each call, keeping only times inside the window, and
        // the pruned set is written back. With times 10, 60 and 200 s old, two remain, below the
        // limit of three.
        _codesSendDatetimes = new HashSet<DateTime>();

        if (timers != null)
        {
            foreach (var сodesSendDatetime in timers)
            {
                var expired = IsIntervalExpired(сodesSendDatetime, PhonesEnterDelaySeconds);
                if (!expired.Expired)
                {
                    _codesSendDatetimes.Add(сodesSendDatetime);
                }
            }
        }
        
        _preferencesProvider.SaveIEnumerable<DateTime>(_codesSendDatetimes, PhonesTimersListKey);
        return _codesSendDatetimes.Count >= PhonesNumberLimit;
    }

    private (bool Expired, int during) IsIntervalExpired(DateTime pastTime, int secondsInterval)
    {
        // Clamping before the cast makes a very old time such as DateTime.MinValue give
        // int.MaxValue, which counts as expired. Expiry needs the interval strictly exceeded, so
        // 150 s into a 150 s window is still active.
        int secondsDiff = (int)Math.Clamp((DateTime.Now - pastTime).TotalSeconds, int.MinValue, int.MaxValue);
        return (secondsDiff > secondsInterval, secondsDiff);
    }

    public void SavePhoneTime()
    {
        // Writes the whole in-memory set, so the stored list becomes whatever
        // GetPhoneEnterDelayEnabled last loaded plus now; calling that first keeps the earlier
        // times.
        _codesSendDatetimes.Add(DateTime.Now);
        _preferencesProvider.SaveIEnumerable<DateTime>(_codesSendDatetimes, PhonesTimersListKey);
    }
}
