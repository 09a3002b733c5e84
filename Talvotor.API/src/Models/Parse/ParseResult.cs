/*
 * Parse outcome with success flag and error; the generic form adds the parsed object.
 */
namespace Talvotor.API.Models.Parse
{
    public class ParseResult
    {
        public bool Successful { get; set; }
        public string Error { get; set; }
    }

    public class ParseResult<T> : ParseResult
        where T : class
    {
        public T ParsedObject { get; set; }
    }
}
