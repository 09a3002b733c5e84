/*
 * Data for the order thank-you screen: the order number and whether payment is offline.
 */
namespace Talvotor.Core.Model.Bundle;

public class OrderThankBundle
{
    public int OrderNumber { get; set; }
    public bool IsOfflinePayment { get; set; }
}
