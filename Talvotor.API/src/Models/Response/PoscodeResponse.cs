/*
 * Response with one text field, Code, holding the returned code.
 */
namespace Talvotor.API.Models.Response
{
    public class PoscodeResponse
    {
        public string Code { get; set; }
    }
}
