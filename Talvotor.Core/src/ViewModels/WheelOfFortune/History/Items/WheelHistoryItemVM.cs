/*
 * Wraps one wheel history record from the API as a bindable item. The constructor reads every
 * field of the given WheelHistoryItem once, and the init-only properties keep those values
 * afterwards.
 */
using Talvotor.API.Models.WheelOfFortune.Award;
using Talvotor.API.Models.WheelOfFortune.History;
using MvvmCross.ViewModels;
using System;

namespace Talvotor.Core.ViewModels.WheelOfFortune.History.Items;

public class WheelHistoryItemVM : MvxNotifyPropertyChanged
{
    /// <summary>
    /// item must not be null, because its members are read with no null check.
    /// </summary>
    public WheelHistoryItemVM(WheelHistoryItem item)
    {
        TransactionId = item.TransactionId;
        AwardType = item.AwardType;
        Date = item.Date;
        ResultValue = item.ResultValue;
        Description = item.Description;
        FullDescription = item.FullDescription;
        ExtraDescription = item.ExtraDescription;
    }

    public long TransactionId { get; init; }

    public WheelOfFortuneAward AwardType { get; init; }

    public DateTime Date { get; init; }

    public string ResultValue { get; init; }

    public string Description { get; init; }

    public string FullDescription { get; init; }

    public string ExtraDescription { get; init; }
}
