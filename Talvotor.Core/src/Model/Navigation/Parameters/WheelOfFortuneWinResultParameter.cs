/*
 * Describes a wheel-of-fortune win for display. It is built either from a fresh award or from a
 * history entry, and the two constructors fill the same properties in different ways.
 */
using Talvotor.API.Models.WheelOfFortune.Award;
using Talvotor.API.Models.WheelOfFortune.History;
using Talvotor.Core.ViewModels.WheelOfFortune.History.Items;
using System.Linq;

namespace Talvotor.Core.Model.Navigation.Parameters;

public class WheelOfFortuneWinResultParameter
{
    public WheelOfFortuneWinResultParameter(WheelAwardModel awardModel)
    {
        AwardType = awardModel.AwardType;
        Description = awardModel.Description;
        FullDescription = awardModel.FullDescription;
        // If Bonuses is a fractional number, Convert.ToInt32 rounds it to the nearest integer with
        // ties to even, so 2.5 gives 2.
        Bonuses = Convert.ToInt32(awardModel.Bonuses);
        ExtraDescription = awardModel.ExtraDescription;
        // Null when the award has no coupon list or an empty one; otherwise the key of the first
        // coupon.
        CouponKey = awardModel.Coupons?.FirstOrDefault()?.Key;
    }

    public WheelOfFortuneWinResultParameter(WheelHistoryItemVM historyItem)
    {
        // Only this constructor sets TransactionId; the award constructor leaves it null.
        TransactionId = historyItem.TransactionId;
        AwardType = historyItem.AwardType;
        Description = historyItem.Description;
        FullDescription = historyItem.FullDescription;
        ExtraDescription = historyItem.ExtraDescription;

        // A promocode result holds the coupon key, so Bonuses stays 0. For any other award type,
        // ResultValue must convert to an integer or Convert.ToInt32 throws.
        if (historyItem.AwardType == WheelOfFortuneAward.Promocode)
        {
            CouponKey = historyItem.ResultValue;
            return;
        }

        Bonuses = Convert.ToInt32(historyItem.ResultValue);
    }

    public long? TransactionId { get; init; }
    public WheelOfFortuneAward AwardType { get; init; }
    public string Description { get; init; }
    public string FullDescription { get; init; }
    public int Bonuses { get; init; }
    public string ExtraDescription { get; init; }
    public string CouponKey { get; init; }
}
