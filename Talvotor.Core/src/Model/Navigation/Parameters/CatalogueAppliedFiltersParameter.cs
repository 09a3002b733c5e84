/*
 * Navigation input pairing a catalogue category id with its applied filters.
 */
using Talvotor.API.Models.Catalogue;

namespace Talvotor.Core.Model.Navigation.Parameters;

public class CatalogueAppliedFiltersParameter
{
    public string CategoryId { get; init; }
    public List<AppliedFilter> AppliedFilters { get; init; }
}
