/*
 * Extends a catalogue product with basket-line data: parameters keyed by string, a fractional
 * quantity, order prices and a derived discount, action details, categories, item context and CRM
 * properties.
 */
using Talvotor.API.Model.Analytics;
using Talvotor.API.Models.Catalogue;
using System.Collections.Generic;

namespace Talvotor.API.Models.Basket
{
    public class BasketItem : Product
    {
        public Dictionary<string, List<ProductParameter>> Parameters { get; set; }
        public Dictionary<string, ProductParameter> selectedParameters { get; set; }

        public float Quantity { get; set; }
        public decimal OrderPrice { get; set; }
        public decimal? OrderOldPrice { get; set; }
        /// <summary>
        /// Returns OrderOldPrice minus OrderPrice only when the old price is set and higher, so
        /// 1200 and 1000 give 200; otherwise it returns 0, so the result is never negative.
        /// </summary>
        public decimal OrderDiscount 
        {
            get
            {
                if (OrderOldPrice == null || OrderOldPrice.Value <= OrderPrice)
                {
                    return 0;
                }
                return OrderOldPrice.Value - OrderPrice;
            }
        }

        public string ActionId { get; set; }
        public string ActionDescription { get; set; }

        public List<string> Categories { get; set; }

        public ProductItemContext ItemContext { get; set; }

        public List<BasketItemCrmParameter> CrmProperties { get; set; } = new List<BasketItemCrmParameter>();
    }
}
