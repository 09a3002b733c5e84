/*
 * Builds the Mindbox add-to-basket payload from an analytics product. The product id goes under an
 * anonymous object's Website key, and the double price becomes a string.
 */
using Talvotor.Core.Model.Analytics;

namespace Talvotor.Core.Model.Mindbox.Request;

public class AddProductToBasketRequestModel
{
    public MindboxProductList AddProductToList { get; private set; }

    public AddProductToBasketRequestModel(AnalyticsProduct product)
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

/// <summary>
/// Shape shared by the add-to-list payloads, also used by the favourites request.
/// </summary>
public class MindboxProductList
{
    public MindboxProductModel Product { get; set; }
    public string PricePerItem { get; set; }
}
