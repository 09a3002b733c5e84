/*
 * Builds the Mindbox remove-from-basket payload from a product id and a price string that is
 * already formatted and is passed through unchanged.
 */
namespace Talvotor.Core.Model.Mindbox.Request;

public class BasketDeleteRequestModel
{
    public MindboxRemoveProductFromList RemoveProductFromList { get; private set; }

    public BasketDeleteRequestModel(string productId, string price)
    {
        RemoveProductFromList = new MindboxRemoveProductFromList
        {
            Product = new()
            {
                Ids = new { Website = productId }
            },
            PricePerItem = price
        };
    }
}

/// <summary>
/// Shape shared with the favourites removal request.
/// </summary>
public class MindboxRemoveProductFromList
{
    public MindboxProductModel Product { get; set; }
    public string PricePerItem { get; set; }
}
