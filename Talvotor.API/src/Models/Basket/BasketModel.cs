/*
 * Holds a basket version id, its items, a total amount, an optional discount and an error message
 * string.
 */
using System.Collections.Generic;

namespace Talvotor.API.Models.Basket
{
    public class BasketModel
    {
        public string VersionId { get; set; }

        public List<BasketItem> Items { get; set; }
        public decimal Amount { get; set; }
        public decimal? Discount { get; set; }
        public string Error { get; set; }
    }
}
