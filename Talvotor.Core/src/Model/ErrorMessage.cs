/*
 * Container for the list of ApiError entries inside ErrorModel.
 */
namespace Talvotor.Core.Model;

public class ErrorMessage
{
    public List<ApiError> Error { get; set; }
}
