/*
 * Maps one product id to its list of category strings.
 */
using System.Collections.Generic;

namespace Talvotor.API.Models.Catalogue
{
    public class ProductCategoriesResult
    {
        public string ProductId { get; set; }
        public List<string> Categories { get; set; }
    }
}
