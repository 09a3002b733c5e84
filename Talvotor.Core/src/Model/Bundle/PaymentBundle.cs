/*
 * Payment screen input, made of the order number and a decimal amount.
 */
namespace Talvotor.Core.Model.Bundle;

public class PaymentBundle
{
    public int OrderNumber { get; set; }
    public decimal Amount { get; set; }
}
