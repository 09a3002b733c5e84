using Android.Content;
using Android.Util;
using Talvotor.API.Models.WheelOfFortune.Award;
using Talvotor.Core.ViewModels.WheelOfFortune.Wheel;

namespace Talvotor.Android.Views.WheelOfFortune;

/// <summary>
/// The wheel: one sector per award, in the order of the configuration, the first one under the
/// pointer at rotation 0. The fragment turns it through Rotation.
/// </summary>
public class WheelOfFortuneView : View
{
    public WheelOfFortuneView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
    }

    public IReadOnlyList<WheelOfFortuneAward> Sectors { get; private set; } = [];

    public void SetupWheel(WheelOfFortuneConfiguration configuration)
    {
        Sectors = configuration.WheelSectors?.ToList() ?? [];
    }
}
