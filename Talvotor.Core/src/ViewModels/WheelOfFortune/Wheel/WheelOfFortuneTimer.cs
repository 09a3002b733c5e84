/*
 * Counts down to a target time. The start method sets Countdown from the clock. A one-second timer
 * then subtracts a second on each tick, and once the target has passed it stops and invokes the
 * optional callback. Countdown and BannerActive raise change notifications for binding.
 */
using MvvmCross.ViewModels;
using System;
using Timer = System.Timers.Timer;

namespace Talvotor.Core.ViewModels.WheelOfFortune.Wheel;

public class WheelOfFortuneTimer(Action? timerStopCallback) : MvxNotifyPropertyChanged, IDisposable
{
    private readonly Action? _timerStopCallback = timerStopCallback;
    private Timer _timer;

    private bool _bannerActive = false;
    public bool BannerActive
    {
        get
        {
            // Recomputed on each read: a positive Countdown reads true, and zero or negative reads
            // false. That is why each Countdown change is followed by raising BannerActive.
            SetProperty(ref _bannerActive, Countdown.TotalSeconds > 0);

            return _bannerActive;
        }
    }

    private TimeSpan _countdown;
    public TimeSpan Countdown
    {
        get => _countdown;
        set => SetProperty(ref _countdown, value);
    }

    public WheelOfFortuneTimer() : this(null)
    { }

    public void StartWheelOfFortuneCountdown(DateTime targetDateTime)
    {
        Countdown = targetDateTime - DateTime.Now;

        RaisePropertyChanged(nameof(BannerActive));

        _timer = new Timer(1000);
        _timer.Elapsed += (_, _) => 
        {
            if ((targetDateTime - DateTime.Now).TotalSeconds < 0) 
            {
                _timerStopCallback?.Invoke();
                _timer.Stop();
            }

            Countdown = Countdown.Subtract(TimeSpan.FromSeconds(1));
            RaisePropertyChanged(nameof(BannerActive));
        };
        _timer.Start();
    }

    public void StopCountdown()
    {
        _timer?.Stop();

        Countdown = TimeSpan.Zero;

        RaisePropertyChanged(nameof(BannerActive));
    }

    public void Dispose()
    {
        _timer?.Dispose();
    }
}
