/*
 * Wraps a product's parameters as a list.
 */
using System.Collections.Generic;

namespace Talvotor.API.Models.Catalogue
{
    public class ProductDetails
    {
        public List<ProductParameter> Parameters { get; set; }
    }
}
