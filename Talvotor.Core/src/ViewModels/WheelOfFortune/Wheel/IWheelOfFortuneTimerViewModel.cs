namespace Talvotor.Core.ViewModels.WheelOfFortune.Wheel;

/// <summary>
/// A screen that counts down to the next wheel spin.
/// </summary>
public interface IWheelOfFortuneTimerViewModel
{
    WheelOfFortuneTimer WheelOfFortuneTimer { get; }
}
