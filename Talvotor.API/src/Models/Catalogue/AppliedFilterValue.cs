/*
 * Holds only a string Id; FilterValue extends it with a value and a name.
 */
namespace Talvotor.API.Models.Catalogue
{
    public class AppliedFilterValue
    {
        public string Id { get; set; }
    }
}
