using System.Collections.Generic;

namespace Talvotor.API.Models.Products
{
    public class ProductPrice
    {
        public string Id { get; set; }
        public string NewPrice { get; set; }

        /// <summary>
        /// Parsing follows the current culture's number format. Null, empty or unreadable text
        /// returns 0, so a 0 result may also mean the text could not be read.
        /// </summary>
        public decimal GetNewPrice()
        {
            if (decimal.TryParse(NewPrice, out var result))
            {
                return result;
            }

            return decimal.Zero;
        }
    }

    public class ProductPriceResponse
    {
        public List<ProductPrice> Items { get; set; }
    }
}
