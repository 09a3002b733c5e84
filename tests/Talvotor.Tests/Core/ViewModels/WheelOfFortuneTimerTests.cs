/*
 * Checks the wheel countdown on its own: starting it for a time half a second ahead turns the
 * banner on and invokes the callback when the time runs out. Starting it with a past time, or
 * stopping it, leaves the banner off with a zero countdown.
 */
using Talvotor.Core.ViewModels.WheelOfFortune.Wheel;

namespace Talvotor.Tests.Core.ViewModels;

public class WheelOfFortuneTimerTests
{
    [Fact]
    public async Task Countdown_shows_the_banner_until_the_next_spin_and_then_calls_back()
    {
        var stopped = new TaskCompletionSource();
        using var timer = new WheelOfFortuneTimer(() => stopped.TrySetResult());

        // The target falls before the first tick, so a late tick can't leave time on the countdown.
        timer.StartWheelOfFortuneCountdown(DateTime.Now.AddSeconds(0.5));

        Assert.True(timer.BannerActive);
        Assert.InRange(timer.Countdown.TotalSeconds, 0, 0.5);
        // Fails with a timeout if the callback doesn't arrive within five seconds.
        await stopped.Task.WaitAsync(TimeSpan.FromSeconds(5));
        // The banner is polled rather than read once, since it may switch off on another thread
        // after the callback.
        await VmHost.Until(() => !timer.BannerActive);
    }

    [Fact]
    public void A_past_spin_time_or_a_stop_leaves_the_banner_off()
    {
        using var timer = new WheelOfFortuneTimer();

        timer.StartWheelOfFortuneCountdown(DateTime.Now.AddMinutes(-1));
        Assert.False(timer.BannerActive);

        timer.StartWheelOfFortuneCountdown(DateTime.Now.AddHours(1));
        timer.StopCountdown();
        // Stopping clears the countdown to zero as well as hiding the banner.
        Assert.Equal((TimeSpan.Zero, false), (timer.Countdown, timer.BannerActive));
    }
}
