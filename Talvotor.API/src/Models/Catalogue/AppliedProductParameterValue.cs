/*
 * Holds a string Id; ProductParameterValue extends it with a value, a name and a selection flag.
 */
namespace Talvotor.API.Models.Catalogue
{
    public class AppliedProductParameterValue
    {
        public string Id { get; set; }
    }
}
