/*
 * Builds the Mindbox add-to-favourites payload. It has the same shape as the basket add payload:
 * the id sits under Website, and double.ToString formats the price in the current culture.
 */
using Talvotor.Core.Model.Analytics;

namespace Talvotor.Core.Model.Mindbox.Request;

public class AddProductToFavouritesRequestModel
{
    public MindboxProductList AddProductToList { get; private set; }

    public AddProductToFavouritesRequestModel(AnalyticsProduct product)
    {
        AddProductToList = new MindboxProductList
        {
            Product = new()
            {
                Ids = new { Website = product.Id }
            },
            PricePerItem = product.Price.ToString()
        };
    }
}
