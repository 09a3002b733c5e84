/*
 * Carries a single string Id as a categories request.
 */
namespace Talvotor.API.Models.Catalogue
{
    public class CategoriesRequest
    {
        public string Id { get; set; }
    }
}
