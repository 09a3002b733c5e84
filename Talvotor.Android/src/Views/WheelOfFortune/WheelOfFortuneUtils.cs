/*
 * Maps wheel of fortune awards to drawable resources and loads them through the application
 * context, so no activity is needed.
 */
using System.Collections.Generic;
using Android.App;
using Android.Graphics.Drawables;
using Talvotor.API.Models.WheelOfFortune.Award;

namespace Talvotor.Android.Views.WheelOfFortune;

public class WheelOfFortuneUtils
{
    /// <summary>
    /// Six awards are mapped. Any award value not listed here has no icon.
    /// </summary>
    private static readonly Dictionary<WheelOfFortuneAward, int> AwardIcons = new()
    {
        [WheelOfFortuneAward.Bonuses500] = Resource.Drawable.img_award_500_bonuses,
        [WheelOfFortuneAward.Bonuses1000] = Resource.Drawable.img_award_1000_bonuses,
        [WheelOfFortuneAward.Bonuses300] = Resource.Drawable.img_award_300_bonuses,
        [WheelOfFortuneAward.DiscountShort] = Resource.Drawable.img_award_delivery_short,
        [WheelOfFortuneAward.DiscountLong] = Resource.Drawable.img_award_delivery_long,
        [WheelOfFortuneAward.Sad] = Resource.Drawable.img_award_sad
    };
    
    public static Drawable GetAwardIcon(WheelOfFortuneAward award)
    {
        // The dictionary indexer throws KeyNotFoundException for an award missing from the map. A
        // null theme loads the drawable without theme attributes.
        return Application.Context.Resources!.GetDrawable(AwardIcons[award], null);
    }
    
    /// <summary>
    /// An expression-bodied property, so the resource is looked up again on every access rather
    /// than cached.
    /// </summary>
    public static Drawable Bonuses500AltIcon => Application.Context.Resources!.GetDrawable(Resource.Drawable.img_award500_bonuses_alt, null);
    public static Drawable Bonuses1000AltIcon => Application.Context.Resources!.GetDrawable(Resource.Drawable.img_award1000_bonuses_alt, null);
}
