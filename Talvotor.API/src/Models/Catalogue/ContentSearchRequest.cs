/*
 * Carries the text to search for as one string.
 */
namespace Talvotor.API.Models.Catalogue
{
    public class ContentSearchRequest
    {
        public string SearchText { get; set; }
    }
}
