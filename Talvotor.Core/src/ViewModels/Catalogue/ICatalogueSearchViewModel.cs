namespace Talvotor.Core.ViewModels.Catalogue;

/// <summary>
/// Marks a screen with the catalogue search.
/// </summary>
public interface ICatalogueSearchViewModel
{
}
