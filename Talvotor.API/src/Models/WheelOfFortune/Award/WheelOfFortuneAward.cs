/*
 * Lets a serializer that honours EnumMember map between the award names sent on the wire and typed
 * members, in both directions. Without such a converter the numeric values below are used instead.
 */
using System.Runtime.Serialization;

namespace Talvotor.API.Models.WheelOfFortune.Award
{
    /// <summary>
    /// When written as strings, the EnumMember values are the names on the wire, e.g. "bonus500"
    /// maps to Bonuses500. Renaming members keeps that mapping.
    /// </summary>
    public enum WheelOfFortuneAward
    {
        /// <summary>
        /// Nothing is 0, so a default or unset award reads as Nothing, whose wire name is "empty"
        /// and not its member name.
        /// </summary>
        [EnumMember(Value = "empty")]
        Nothing,
        [EnumMember(Value = "coupon")]
        Coupon,
        [EnumMember(Value = "plane_tickets")]
        PlaneTickets,
        [EnumMember(Value = "bonus500")]
        Bonuses500,
        [EnumMember(Value = "bonus1000")]
        Bonuses1000,
        [EnumMember(Value = "super_prize")]
        SuperPrize,
        [EnumMember(Value = "promocode")]
        Promocode,
        [EnumMember(Value = "bonus")]
        Bonus,
        [EnumMember(Value = "bonus_permanent")]
        BonusPermanent,
        [EnumMember(Value = "discount_code")]
        DiscountCode,
        [EnumMember(Value = "gift_code")]
        GiftCode,
        [EnumMember(Value = "points")]
        Points,
        [EnumMember(Value = "keyset_points")]
        KeysetPoints,
        [EnumMember(Value = "coupon_for_bonus")]
        CouponForBonus,
        [EnumMember(Value = "discount")]
        Discount,
        /// <summary>
        /// Bonuses300 comes after Discount, so its number is 15 and not next to the other bonus
        /// amounts. New members go at the end, so no existing number shifts.
        /// </summary>
        [EnumMember(Value = "bonus300")]
        Bonuses300,
        [EnumMember(Value = "points_withdrawal_win")]
        PointsWithdrawalWin,
        [EnumMember(Value = "points_drop_win")]
        PointsDropWin,
        [EnumMember(Value = "talvotor_five")]
        TalvotorFive,
        [EnumMember(Value = "talvotor_ten")]
        TalvotorTen,
        [EnumMember(Value = "talvotor_five_times")]
        TalvotorFiveTimes,
        [EnumMember(Value = "discount_short")]
        DiscountShort,
        [EnumMember(Value = "discount_long")]
        DiscountLong,
        /// <summary>
        /// Sad is last, at 23, giving 24 members in all.
        /// </summary>
        [EnumMember(Value = "sad")]
        Sad
    }
}
