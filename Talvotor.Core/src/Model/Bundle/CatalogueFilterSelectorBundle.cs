/*
 * Bundle that passes a filter title and its selectable element view models to a selector screen.
 */
using Talvotor.Core.ViewModels.Catalogue.Items;

namespace Talvotor.Core.Model.Bundle;

public class CatalogueFilterSelectorBundle : BaseBundle
{
    public string Title { get; set; }
    public IEnumerable<CatalogueFilterItemElementVM> FilterItemElements { get; set; }
}
