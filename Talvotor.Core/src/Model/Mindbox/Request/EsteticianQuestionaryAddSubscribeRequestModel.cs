/*
 * Shared Mindbox shapes for customers, areas, subscriptions and products used by the request
 * models. The area and product Ids are typed object, so callers pass anonymous objects with any
 * key.
 */
namespace Talvotor.Core.Model.Mindbox.Request;

public class MindboxCustomerModel
{
    public IdsModel Ids { get; set; }
    public string Email { get; set; }
    public string MobilePhone { get; set; }
    public MindboxArea Area { get; set; }
    public List<MindboxSubscriptionModel> Subscriptions { get; set; }
}

public class MindboxArea
{
    public object Ids { get; set; }
}

public class MindboxSubscriptionModel
{
    public string PointOfContact { get; set; }
    public bool IsSubscribed { get; set; }
    public string Topic { get; set; }
    /// <summary>
    /// Every subscription carries this brand unless the caller overwrites it.
    /// </summary>
    public string Brand { get; set; } = "Talvotor";
}

public class MindboxProductModel
{
    public object Ids { get; set; }
}
