/*
 * Builds the Mindbox product-view payload; it reuses MindboxProductModel and puts the product id
 * under an anonymous Website key.
 */
namespace Talvotor.Core.Model.Mindbox.Request;

public class ViewProductRequestModel
{
    public ViewProductModelInner ViewProduct { get; private set; }

    public ViewProductRequestModel(string productId)
    {
        ViewProduct = new()
        {
            Product = new()
            {
                Ids = new { Website = productId }
            }
        };
    }
}

public class ViewProductModelInner
{
    public MindboxProductModel Product { get; set; }
}
