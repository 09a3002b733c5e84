namespace Talvotor.Core.ViewModels.Catalogue;

/// <summary>
/// Marks a screen that shows the basket badge.
/// </summary>
public interface ICatalogueBasketViewModel
{
}
