/*
 * Lets the user edit the catalogue filters for one category and returns the chosen set to the
 * screen that opened it. Prepare stores the category id and a copy of the filters already applied.
 * Initialize then loads the category's filter definitions: Checkbox and MultipleSelect filters
 * become item view models seeded from any matching applied filter, and a MinMax filter is loaded
 * into the two price properties. Apply collects every item that has values, plus a MinMax entry
 * when the prices differ from the defaults, and closes with that list as the result. Reset clears
 * the items and restores the default prices. A messenger subscription made at construction is
 * dropped when the view finishes.
 */
using Geocoding;
using Talvotor.Core.Extensions;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Talvotor.API.Models.Catalogue;
using Talvotor.Core.ViewModels.Catalogue.Items;
using Talvotor.Core.Messages.Catalogue;
using Talvotor.Core.Model.Navigation.Parameters;
using Talvotor.Core.Model.Navigation.Results;
using Talvotor.Core.Services.Catalogue;
using Talvotor.Core.Localization.Catalogue;
using MvvmCross.ViewModels;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Base.ResultSetting;

namespace Talvotor.Core.ViewModels.Catalogue;

public class CatalogueFilterViewModel : BaseViewModel<CatalogueAppliedFiltersParameter>, IResultSettingViewModel<CatalogueAppliedFiltersResult>
{


    private string? _categoryId;
    /// <summary>
    /// Filters the caller had applied, copied into a new list in Prepare and matched by Id in
    /// LoadData to seed the initial state; it is null until Prepare runs.
    /// </summary>
    private List<AppliedFilter>? _appliedFilters;
    /// <summary>
    /// Filter definitions returned by the service for the category. This is null before LoadData
    /// completes or when the service returns none; in that case Apply closes with an empty list.
    /// </summary>
    private List<Filter>? _filters;

    /// <summary>
    /// Token for the FilterItemRedrawMessage subscription made in the constructor; Unsubscribe
    /// clears it.
    /// </summary>
    private MvxSubscriptionToken? _elementsChangedToken;

    private IMvxCommand? _applyCommand;
    private IMvxCommand? _resetFilterCommand;

    /// <summary>
    /// Current price bounds bound to the view; LoadData seeds them from the applied MinMax filter
    /// or from the filter's defaults.
    /// </summary>
    private int _priceFrom;
    private int _priceTo;

    private readonly ICatalogueVmService _catalogueVmService;

    /// <summary>
    /// Both commands are created on first access and reused afterwards.
    /// </summary>
    public IMvxCommand? ApplyCommand => _applyCommand ?? (_applyCommand = new MvxAsyncCommand(OnApplyExecute));
    public IMvxCommand? ResetFilterCommand => _resetFilterCommand ?? (_resetFilterCommand = new MvxCommand(OnResetFilterExecute));

    public int PriceFrom
    {
        get => _priceFrom;
        set => SetProperty(ref _priceFrom, value);
    }

    public int PriceTo
    {
        get => _priceTo;
        set => SetProperty(ref _priceTo, value);
    }

    /// <summary>
    /// This carries no state; it exists so CallElementChanged can raise it as changed when an item
    /// asks for a redraw.
    /// </summary>
    public bool FilterItemElementsChanged => true;

    private MvxObservableCollection<CatalogueFilterItemVM> _filterItems;

    public MvxObservableCollection<CatalogueFilterItemVM> FilterItems
    {
        get => _filterItems;
        set
        {
            SetProperty(ref _filterItems, value);
        }
    }

    /// <summary>
    /// The subscription is made here, so it lasts until ViewDestroy runs with viewFinishing true.
    /// </summary>
    public CatalogueFilterViewModel(ICatalogueVmService catalogueVmService)
    {
        Title = CatalogueResources.Filter;
        this._catalogueVmService = catalogueVmService;
        _elementsChangedToken = Messenger.Subscribe<FilterItemRedrawMessage>(CallElementChanged);
        FilterItems = new MvxObservableCollection<CatalogueFilterItemVM>();
    }

    /// <summary>
    /// In the MvvmCross lifecycle this runs after Prepare, so _categoryId and _appliedFilters are
    /// already set when LoadData uses them.
    /// </summary>
    public override async Task Initialize()
    {
        await LoadData();
    }

    /// <summary>
    /// Builds the result from the current item and price state rather than from _appliedFilters, so
    /// Reset followed by Apply returns only what is still selected.
    /// </summary>
    async Task OnApplyExecute()
    {
        List<AppliedFilter> newAppliedFilters = new List<AppliedFilter>();
        if (_filters != null)
        {
            FilterItems.ForEach(filter =>
            {
                var appliedFilter = filter.GetAppliedFilter();

                // Items with no selected values are left out, so an untouched checkbox group adds
                // nothing to the result.
                if (appliedFilter.Values.Count > 0)
                    newAppliedFilters.Add(appliedFilter);
            });

            // Only the first MinMax filter is considered; its MinValue and MaxValue are the
            // defaults the current prices are compared against.
            var filter = _filters.FirstOrDefault(f => f.WidgetType == FilterWidgetType.MinMax);

            if (filter != null)
            {
                var isPriceFromChange = int.TryParse(filter.MinValue, out var priceFrom);
                var isPriceToChange = int.TryParse(filter.MaxValue, out var priceTo);

                // A side counts as changed only if its default parses and differs from the current
                // price. For example, defaults "0" and "5000" with PriceFrom 100 and PriceTo 5000
                // add one entry with MinValue "100" and MaxValue "5000". Both bounds are always
                // written into the entry.
                var changePriceFrom = isPriceFromChange && priceFrom != PriceFrom;
                var changePriceTo = isPriceToChange && priceTo != PriceTo;

                if (changePriceFrom || changePriceTo)
                {
                    newAppliedFilters.Add(new AppliedFilter()
                    {
                        Id = filter.Id,
                        DataType = FilterDataType.MinMax,
                        MinValue = PriceFrom.ToString(),
                        MaxValue = PriceTo.ToString()
                    });
                }
            }
        }



        // Closes this screen and hands the collected list back to the caller as the navigation
        // result.
        await NavigationService.CloseSettingResult<CatalogueFilterViewModel, CatalogueAppliedFiltersResult>(this, new CatalogueAppliedFiltersResult()
        {
            AppliedFilters = newAppliedFilters
        });
    }

    /// <summary>
    /// Clears the local applied list and every item, then restores each price to the MinMax
    /// default, using 0 when a bound is empty or unparsable; defaults "10" and "abc" give PriceFrom
    /// 10 and PriceTo 0.
    /// </summary>
    void OnResetFilterExecute()
    {
        this._appliedFilters = new List<AppliedFilter>();
        FilterItems.ForEach(filter =>
        {
            filter.ResetFilterItem();
        });

        // Prices fall back to 0 if called before LoadData has set _filters.
        var f = _filters?.FirstOrDefault(f => f.WidgetType == FilterWidgetType.MinMax);
        if (f != null)
        {
            if (!string.IsNullOrEmpty(f?.MinValue))
            {
                if (int.TryParse(f?.MinValue, out var priceFrom))
                {
                    PriceFrom = priceFrom;
                }
                else
                {
                    PriceFrom = 0;
                }
            }
            else
            {
                PriceFrom = 0;
            }

            if (!string.IsNullOrEmpty(f?.MaxValue))
            {
                if (int.TryParse(f?.MaxValue, out var priceTo))
                {
                    PriceTo = priceTo;
                }
                else
                {
                    PriceTo = 0;
                }
            }
            else
            {
                PriceTo = 0;
            }
        }
        else
        {
            PriceFrom = 0;
            PriceTo = 0;
        }
    }

    public override void Prepare(CatalogueAppliedFiltersParameter parameter)
    {
        _categoryId = parameter.CategoryId;

        // A null list from the caller becomes an empty one, so the Id lookups in LoadData need no
        // null check.
        _appliedFilters = parameter.AppliedFilters != null
            ? new List<AppliedFilter>(parameter.AppliedFilters)
            : new List<AppliedFilter>();
    }

    private async Task LoadData()
    {
        // IsLoading is set back to false only after the whole loop has run.
        IsLoading = true;

        _filters = await _catalogueVmService.LoadFiltersFor(_categoryId);

        if (_filters != null)
        {
            foreach (Filter filter in _filters)
            {
                // Only these two widget types become list items; MinMax is handled below, and any
                // other type is skipped.
                if (filter.WidgetType == FilterWidgetType.Checkbox || filter.WidgetType == FilterWidgetType.MultipleSelect)
                {
                    // appliedFilter is null when the caller had not applied this filter, and that
                    // null is passed to the item view model.
                    var appliedFilter = _appliedFilters.FirstOrDefault(f => f.Id == filter.Id);

                    // Items are added through InvokeOnMainThread, since FilterItems is the
                    // collection the view binds to.
                    InvokeOnMainThread(() => FilterItems.Add(new CatalogueFilterItemVM(filter, appliedFilter)));
                }

                // Every MinMax filter overwrites the prices, so when there are several, the last
                // one wins.
                if (filter.WidgetType == FilterWidgetType.MinMax)
                {
                    Filter minmax = filter;

                    if (minmax != null)
                    {
                        var appliedFilter = _appliedFilters.FirstOrDefault(f => f.Id == minmax.Id);

                        // An applied value takes priority, then the filter's default. If neither
                        // parses, the price keeps its previous value, which is 0 on first load.
                        // For example, an applied MinValue of "200" with a default of "0" gives
                        // PriceFrom 200.
                        if (!string.IsNullOrEmpty(appliedFilter?.MinValue) && int.TryParse(appliedFilter?.MinValue, out var priceFrom))
                        {
                            PriceFrom = priceFrom;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(minmax?.MinValue))
                            {
                                if (int.TryParse(minmax?.MinValue, out var defaultPriceFrom))
                                {
                                    PriceFrom = defaultPriceFrom;
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(appliedFilter?.MaxValue) && int.TryParse(appliedFilter?.MaxValue, out var priceTo))
                        {
                            PriceTo = priceTo;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(minmax?.MaxValue))
                            {
                                if (int.TryParse(minmax?.MaxValue, out var defaultPriceTo))
                                {
                                    PriceTo = defaultPriceTo;
                                }
                            }
                        }
                    }
                }
            }
        }

        IsLoading = false;
    }

    private void CallElementChanged(FilterItemRedrawMessage message)
    {
        // Raises the constant property so bindings on it are evaluated again.
        RaisePropertyChanged(() => FilterItemElementsChanged);
    }

    private void Unsubscribe()
    {
        if (_elementsChangedToken != null)
        {
            Messenger.Unsubscribe<FilterItemRedrawMessage>(_elementsChangedToken);
            // Nulling the token makes a second call do nothing.
            _elementsChangedToken = null;
        }
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        // Only a finishing view drops the subscription; a view destroyed without finishing leaves
        // it active.
        if (viewFinishing)
        {
            Unsubscribe();
        }
        base.ViewDestroy(viewFinishing);
    }
}
