using System.Collections.Generic;
using System.Globalization;

namespace Talvotor.API.Models.Products
{
    public class ProductPrice
    {
        public string Id { get; set; }
        public string NewPrice { get; set; }

        /// <summary>
        /// Parsing uses the invariant culture, so "12.5" is read the same way on every device
        /// locale. Null, empty or unreadable text returns 0, so a 0 result may also mean the text
        /// could not be read.
        /// </summary>
        public decimal GetNewPrice()
        {
            if (decimal.TryParse(NewPrice, NumberStyles.Number, CultureInfo.InvariantCulture, out var result))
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
