/*
 * Result returned from the filter screen: the list of applied filters.
 */
using Talvotor.API.Models.Catalogue;

namespace Talvotor.Core.Model.Navigation.Results;

public class CatalogueAppliedFiltersResult
{
    public List<AppliedFilter> AppliedFilters { get; init; }
}
