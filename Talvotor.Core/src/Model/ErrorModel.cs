/*
 * Top-level error envelope whose Messages property holds the ApiError list.
 */
namespace Talvotor.Core.Model;

public class ErrorModel
{
    public ErrorMessage Messages { get; set; }
}
