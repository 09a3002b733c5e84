/*
 * Pairs a fractional quantity with an error message string.
 */
namespace Talvotor.API.Models.Catalogue
{
    public class ProductQuantity
    {
        public float Quantity { get; set; }
        public string Error { get; set; }
    }
}
