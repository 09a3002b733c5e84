/*
 * Builds the Mindbox basket snapshot, listing every analytics product with its id, count and price
 * string.
 */
using Talvotor.Core.Extensions;
using Talvotor.Core.Model.Analytics;

namespace Talvotor.Core.Model.Mindbox.Request;

public class BasketUpdateRequestModel
{
    public List<MindboxBasketProduct> ProductList { get; private set; }

    public BasketUpdateRequestModel(IEnumerable<AnalyticsProduct> products)
    {
        // When IsNullOrEmpty reports the input empty, ProductList stays null rather than becoming
        // an empty list.
        if (!products.IsNullOrEmpty())
        {
            // The int cast truncates a fractional quantity toward zero, so 2.7 becomes a Count of
            // 2.
            ProductList = products.Select(p => new MindboxBasketProduct
            {
                Product = new()
                {
                    Ids = new { Website = p.Id }
                },
                Count = (int)p.Quantity,
                PricePerItem = p.Price.ToString(),
            })
            .ToList();
        }
    }
}

public class MindboxBasketProduct
{
    public MindboxProductModel Product { get; set; }
    public int Count { get; set; }
    public string PricePerItem { get; set; }
}
