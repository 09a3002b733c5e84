/*
 * A single API error, made of a numeric code and message text, listed inside ErrorMessage.
 */
namespace Talvotor.Core.Model;

public class ApiError
{
    public int Code { get; set; }
    public string Message { get; set; }
}
