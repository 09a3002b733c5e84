/*
 * Follows the offers list through its filter screen and pickers against a faked offers service,
 * checking what each reload asks for. Every GetOfferItems call appends its shop and category
 * arguments to _queries, so the count of entries tells how many reloads happened and the last
 * entry shows the filter that was sent. Pick opens one filter's picker from the filters screen and
 * toggles rows in it.
 */
using Talvotor.Core.Services.Offers;
using Talvotor.Core.ViewModels.Offers;
using Talvotor.Core.ViewModels.Offers.Items;
using Talvotor.Core.ViewModels.Offers.OffersFilters.Items;
using Talvotor.Core.ViewModels.Offers.OffersFiltersPicker;
using Talvotor.Core.ViewModels.OffersFilters;

namespace Talvotor.Tests.Core.ViewModels;

[Collection("ApiSettings")]
public class OffersFilterTests
{
    private readonly VmHost _host = new();
    /// <summary>
    /// Holds arguments 2 and 3 of each GetOfferItems call; null means no narrowing by that field,
    /// as the first load shows for categories.
    /// </summary>
    private readonly List<(string[]? Shops, string[]? Categories)> _queries = new();

    public OffersFilterTests()
    {
        _host.Replace<IOffersVmService>()
            .On(nameof(IOffersVmService.GetOfferCategories), _ => new List<OfferCategoryItemVm> { new() { Id = "c1", Name = "Музыка" }, new() { Id = "c2", Name = "Кино" } })
            .On(nameof(IOffersVmService.GetOfferItems), args =>
            {
                // This can run on whatever thread the view model loads on, so the test polls the
                // count with VmHost.Until instead of reading it at once.
                _queries.Add(((string[]?)args[2], (string[]?)args[3]));
                return new List<OfferItemVm>();
            });
    }

    /// <summary>
    /// filter indexes FilterItems and toggled lists the picker rows to flip; with no rows given,
    /// the picker is returned untouched.
    /// </summary>
    private OffersFiltersPickerViewModel Pick(OffersFiltersViewModel filters, int filter, params int[] toggled)
    {
        filters.PickValueCommand.Execute(filters.FilterItems![filter]);
        var picker = _host.Last<OffersFiltersPickerViewModel>();
        foreach (var row in toggled)
        {
            picker.ToggleSelectionCommand.Execute(picker.PickerItems[row]);
        }
        return picker;
    }

    [Fact]
    public async Task Picked_shops_and_categories_narrow_the_offers_and_reset_brings_all_shops_back()
    {
        var list = _host.Ioc.IoCConstruct<OffersListViewModel>();
        await list.Initialize();
        // The first load asks for every shop and sends no category filter.
        Assert.Equal(new[] { "1", "2", "3" }, _queries.Single().Shops);
        Assert.Null(_queries[0].Categories);

        list.FiltersCommand.Execute(null);
        var filters = _host.Last<OffersFiltersViewModel>();
        var shops = (OffersShopsFilterItemVm)filters.FilterItems![0];
        var categories = (OffersCategoriesFilterItemVm)filters.FilterItems[1];
        Assert.Equal(("Все", "Все"), (shops.DisplayValue, categories.DisplayValue));

        var picker = Pick(filters, 0, 0);
        // All shops start selected, so toggling row 0 deselects only the first.
        Assert.Equal(new[] { false, true, true }, picker.PickerItems.Select(i => i.IsSelected));
        picker.ApplyCommand.Execute(null);
        Pick(filters, 1, 1).ApplyCommand.Execute(null);

        // One query from the first load plus one for each applied picker makes three.
        await VmHost.Until(() => _queries.Count == 3);
        Assert.Equal(new[] { "2", "3" }, _queries[2].Shops);
        Assert.Equal(new[] { "c2" }, _queries[2].Categories);
        Assert.Equal(("Arsenal, Galvalix", "Кино"), (shops.DisplayValue, categories.DisplayValue));
        Assert.Contains(picker, _host.Closed);

        // Opening the shops picker again and resetting it triggers a fourth reload, which asks for
        // all shops again.
        Pick(filters, 0).ResetCommand.Execute(null);

        await VmHost.Until(() => _queries.Count == 4);
        Assert.Equal(new[] { "1", "2", "3" }, _queries[3].Shops);
    }
}
