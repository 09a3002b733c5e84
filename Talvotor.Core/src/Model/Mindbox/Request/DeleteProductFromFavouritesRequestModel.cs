/*
 * Builds the Mindbox remove-from-favourites payload from an analytics product. Unlike the basket
 * removal, which takes a ready string, this one converts the price with double.ToString.
 */
using Talvotor.Core.Model.Analytics;

namespace Talvotor.Core.Model.Mindbox.Request;

public class DeleteProductFromFavouritesRequestModel
{
    public MindboxRemoveProductFromList RemoveProductFromList { get; private set; }

    public DeleteProductFromFavouritesRequestModel(AnalyticsProduct product)
    {
        RemoveProductFromList = new MindboxRemoveProductFromList
        {
            Product = new()
            {
                Ids = new { Website = product.Id }
            },
            PricePerItem = product.Price.ToString()
        };
    }
}
