/*
 * Outcome of order creation; HasMessage is true for any non-empty ErrorMessage, whatever Success
 * holds.
 */
namespace Talvotor.Core.Model.Order;

public class OrderCreatedResult
{
    public int OrderId { get; set; }
    public string ErrorMessage { get; set; }

    public bool HasMessage => !string.IsNullOrEmpty(ErrorMessage);
    public bool Success { get; set; }
}
