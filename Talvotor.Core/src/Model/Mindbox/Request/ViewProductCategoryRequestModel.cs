/*
 * Builds the Mindbox category-view payload, placing the category id under an anonymous Website key
 * inside ViewProductCategory.ProductCategory.Ids.
 */
namespace Talvotor.Core.Model.Mindbox.Request;

public class ViewProductCategoryRequestModel
{
    public ViewProductCategoryModel ViewProductCategory { get; private set; }

    public ViewProductCategoryRequestModel(string categoryId)
    {
        ViewProductCategory = new ViewProductCategoryModel
        {
            ProductCategory = new()
            {
                Ids = new { Website = categoryId }
            }
        };
    }
}

public class ViewProductCategoryModel
{
    public ProductCategoryModel ProductCategory { get; set; }
}

public class ProductCategoryModel
{
    public object Ids { get; set; }
}
