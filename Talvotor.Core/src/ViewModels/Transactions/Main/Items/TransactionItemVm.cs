/*
 * Holds one transaction row for the history list and the details screen, filled either from the
 * API Transaction model or by an object initializer through the parameterless constructor.
 */
using MvvmCross.ViewModels;
using Talvotor.API.Models.Cabinet;
using Talvotor.Core.Model;

namespace Talvotor.Core.ViewModels.Transactions.Main.Items;

public class TransactionItemVm : MvxNotifyPropertyChanged
{
    public long? TransactionId { get; set; }
    public DateTime Date { get; set; }
    public string? ShopKey { get; set; }
    public string? ShopName { get; set; }
    public string? ShopBrand { get; set; }
    public StoreType StoreType { get; set; }
    public string? ShopAddress { get; set; }
    public int BonusCharge { get; set; }
    public int BonusWithdrawal { get; set; }
    public decimal Total { get; set; }
    public decimal DiscountTotal { get; set; }
    /// <summary>
    /// These are init-only, so the texts can be set only by a constructor or an object initializer,
    /// as the details screen does when it builds lottery entries.
    /// </summary>
    public string? Description { get; init; }
    public string? FullDescription { get; init; }
    public string? ExtraDescription { get; init; }

    public TransactionItemVm()
    {
    }

    public TransactionItemVm(Transaction transaction)
    {
        TransactionId = transaction.TransactionId;
        Date = transaction.Occurrence;
        ShopName = transaction.ShopName;
        ShopKey = transaction.ShopKey;
        ShopAddress = transaction.ShopAddress;
        ShopBrand = transaction.ShopBrand;
        // The brand id is cast straight to StoreType by its numeric value, without checking that
        // the value is defined in the enum.
        StoreType = (StoreType)transaction.ShopBrandId;
        BonusCharge = transaction.BonusCharge;
        BonusWithdrawal = transaction.BonusWithdrawal;
        Total = transaction.Total;
        DiscountTotal = transaction.DiscountedTotal;
        IsLottery = transaction.IsLottery;
        Description = transaction.Description;
        FullDescription = transaction.FullDescription;
        ExtraDescription = transaction.ExtraDescription;
    }

    public bool IsLottery { get; set; }
}
