namespace Talvotor.Core.Model.Mindbox.Request;

/// <summary>
/// Body telling tracking that the basket was emptied.
/// </summary>
public class EmptyBasketRequestModel
{
    public List<MindboxBasketProduct> ProductList { get; private set; } = new();
}
