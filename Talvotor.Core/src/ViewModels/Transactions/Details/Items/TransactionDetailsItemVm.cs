/*
 * Wraps one receipt line from the API model for display; Price takes the model's InitialPrice, and
 * TotalDiscountedPrice multiplies the discounted unit price by the quantity, for example 49.90 × 3
 * = 149.70.
 */
using Talvotor.API.Models.Cabinet;

namespace Talvotor.Core.ViewModels.Transactions.Details.Items;

/// <summary> Позиция в чеке транзакции </summary>
public class TransactionDetailsItemVm
{
    public TransactionDetailsItemVm(TransactionDetailsItem item)
    {
        ItemId = item.ItemId;
        ItemName = item.ItemName;
        Price = item.InitialPrice;
        DiscountedPrice = item.DiscountedPrice;
        Quantity = item.Quantity;
    }

    public string? ItemId { get; set; }
    public string? ItemName { get; set; }
    public decimal Price { get; set; }
    public decimal DiscountedPrice { get; set; }
    public int Quantity { get; set; }

    public decimal TotalDiscountedPrice => DiscountedPrice * Quantity;
}
