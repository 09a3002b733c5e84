/*
 * Drives the category filter screen against a faked catalogue service that offers a three-value
 * brand checkbox filter and a price range, then checks what the screen publishes on apply. Each
 * test opens the screen through OpenFilters, which prepares it with one brand value already
 * applied, and then works the screen's commands. Applied results arrive as messenger messages
 * collected in _results, and each test expects exactly one of them.
 */
using MvvmCross.Plugin.Messenger;
using Talvotor.API.Models.Catalogue;
using Talvotor.Core.Messages.Navigation;
using Talvotor.Core.Model.Navigation.Parameters;
using Talvotor.Core.Model.Navigation.Results;
using Talvotor.Core.Services.Catalogue;
using Talvotor.Core.ViewModels.Catalogue;
using Talvotor.Core.ViewModels.Catalogue.Items;

namespace Talvotor.Tests.Core.ViewModels;

/// <summary>
/// The filter screen of a category with a brand checkbox filter (JBL applied before) and a price range of 0-500.
/// </summary>
[Collection("ApiSettings")]
public class CatalogueFilterTests
{
    private readonly VmHost _host = new();
    /// <summary>
    /// Gets one entry for each NavigationResultMessage published while the test runs; Apply is
    /// expected to publish exactly one.
    /// </summary>
    private readonly List<CatalogueAppliedFiltersResult> _results = new();
    /// <summary>
    /// Held in a field because the messenger keeps subscriptions weakly by default, so a dropped
    /// token could let the subscription be collected before Apply publishes.
    /// </summary>
    private readonly MvxSubscriptionToken _token;

    public CatalogueFilterTests()
    {
        // Registered before any view model is built, so the filter screen resolves this fake; the
        // answer ignores its arguments and returns the same filters for any category.
        _host.Replace<ICatalogueVmService>().On(nameof(ICatalogueVmService.LoadFiltersFor), _ => new List<Filter>
        {
            new()
            {
                Id = "brand", Name = "Бренд", WidgetType = FilterWidgetType.Checkbox,
                Values = new List<FilterValue> { new() { Id = "sony", ValueName = "Sony" }, new() { Id = "jbl", ValueName = "JBL" }, new() { Id = "akg", ValueName = "AKG" } }
            },
            new() { Id = "price", WidgetType = FilterWidgetType.MinMax, MinValue = "0", MaxValue = "500" }
        });
        _token = _host.Messenger.Subscribe<NavigationResultMessage<CatalogueAppliedFiltersResult>>(m => _results.Add(m.Result));
    }

    private async Task<CatalogueFilterViewModel> OpenFilters()
    {
        var filters = _host.Ioc.IoCConstruct<CatalogueFilterViewModel>();
        // Prepare runs before Initialize, the order the view model lifecycle uses, so the already
        // applied brand value is known when the filters load.
        filters.Prepare(new CatalogueAppliedFiltersParameter
        {
            CategoryId = "headphones",
            AppliedFilters = new List<AppliedFilter> { new() { Id = "brand", Values = new List<AppliedFilterValue> { new() { Id = "jbl" } } } }
        });
        await filters.Initialize();
        return filters;
    }

    [Fact]
    public async Task Applied_filters_carry_the_picked_values_and_a_moved_price_range()
    {
        var filters = await OpenFilters();
        // Only the checkbox filter is expected to become an item; the price range is set through
        // PriceFrom and PriceTo instead.
        var brand = Assert.Single(filters.FilterItems);
        Assert.Equal(new[] { "JBL" }, brand.CurrentFilterItemElements.Select(e => e.Name));

        brand.ChooseFilterItemsCommand.Execute(null);
        var selector = _host.Last<CatalogueFilterSelectorViewModel>();
        // The already applied value is listed first, then the others in the order the service
        // returned them.
        Assert.Equal(new[] { "JBL", "Sony", "AKG" }, selector.Items!.Select(e => e.Name));
        // Row 1 is the second listed value, so this adds it next to the one already applied.
        selector.SelectionChangedCommand.Execute(selector.Items![1]);
        selector.DoneCommand.Execute(null);
        filters.PriceTo = 300;
        filters.ApplyCommand!.Execute(null);

        var applied = Assert.Single(_results).AppliedFilters;
        // The expected order is the value that was already applied, then the newly picked one.
        Assert.Equal(new[] { "jbl", "sony" }, applied.Single(f => f.Id == "brand").Values.Select(v => v.Id));
        var price = applied.Single(f => f.Id == "price");
        // Only the upper bound moved, so the lower bound keeps the range's own minimum of 0.
        Assert.Equal((FilterDataType.MinMax, "0", "300"), (price.DataType, price.MinValue, price.MaxValue));
    }

    [Fact]
    public async Task After_reset_nothing_is_applied()
    {
        var filters = await OpenFilters();
        filters.PriceFrom = 100;

        filters.ResetFilterCommand!.Execute(null);
        filters.ApplyCommand!.Execute(null);

        Assert.Empty(Assert.Single(_results).AppliedFilters);
        // After the reset, the brand item also hides its collection of chosen values.
        Assert.True(filters.FilterItems[0].HideCollection);
    }
}
