/*
 * Drives a catalogue search box and a basket counter for the view models that derive from it. Each
 * change to SearchText runs OnSearchExecute, which cancels a recent pending search and starts
 * SearchAsync on a worker thread. SearchAsync waits, queries the catalogue service, puts the
 * results on the main thread and then hands product rows to a background analytics step. A
 * messenger subscription made in Initialize keeps BasketQuantity current until the view finishes.
 */
using System.Diagnostics;
using Talvotor.API.Model.Analytics;
using Talvotor.API.Models.Catalogue;
using Talvotor.API.Services.Basket;
using Talvotor.Core.Extensions;
using Talvotor.Core.Messages.Basket;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Services;
using Talvotor.Core.Services.Catalogue;
using Talvotor.Core.Services.Navigation;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Catalogue.Items;
using Talvotor.Core.ViewModels.OfferProductDetails;
using Talvotor.Core.ViewModels.OfferProducts;
using Talvotor.Core.ViewModels.Offers.OfferProducts.Items;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Catalogue;

public abstract class CatalogueSearchViewModel : BaseViewModel, ICatalogueSearchViewModel, ICatalogueBasketViewModel
{
    private MvxSubscriptionToken? _productQuantityChangedToken;
    /// <summary>
    /// Started at construction and never reset; lastQueryTime holds its reading at the last
    /// non-empty search, so their difference is the time since the previous keystroke.
    /// </summary>
    private readonly Stopwatch stopwatch = Stopwatch.StartNew();
    /// <summary>
    /// Replaced rather than reset after each cancel, since a cancelled source cannot be reused;
    /// each started search keeps the token that was current when it started.
    /// </summary>
    private CancellationTokenSource searchCTS = new CancellationTokenSource();
    /// <summary>
    /// In milliseconds, used both as the window in which a new keystroke cancels the previous
    /// search and as the wait before each query is sent.
    /// </summary>
    private const int SearchDelay = 512;
    private long lastQueryTime;
    private MvxObservableCollection<CatalogueSearchItemVM> _searchItems = new MvxObservableCollection<CatalogueSearchItemVM>();
    private IMvxCommand? _searchCommand;
    private IMvxCommand? _searchSelectionChangedCommand;
    private IMvxCommand? _goToBasketCommand;
    private string? _searchText;
    private int _basketQuantity;

    public IMvxCommand SearchCommand => _searchCommand ??= new MvxCommand(OnSearchExecute);
    public IMvxCommand SearchSelectionChangedCommand => _searchSelectionChangedCommand ??= new MvxAsyncCommand<CatalogueSearchItemVM>(OnSearchSelectionChangedExecute);
    public IMvxCommand GoToBasketCommand => _goToBasketCommand ??= new MvxAsyncCommand(OnGoToBasketExecute);

    /// <summary>
    /// Copied into the product-details bundle as ShowModal; false unless a derived class overrides
    /// it.
    /// </summary>
    public virtual bool IsModal => false;

    public virtual MvxObservableCollection<CatalogueSearchItemVM> SearchItems
    {
        get => _searchItems;
        set => SetProperty(ref _searchItems, value);
    }

    public string? SearchText
    {
        get => _searchText;
        set
        {
            // The search runs only when the text actually changed, including for one or two
            // characters, even though ShowResults hides results below three; ShowResults is raised
            // on every set.
            if (SetProperty(ref _searchText, value))
            {
                SearchCommand?.Execute();
            }
            RaisePropertyChanged(nameof(ShowResults));
        }
    }

    /// <summary>
    /// True from three characters on: "ab" gives false, "abc" gives true.
    /// </summary>
    public bool ShowResults => !string.IsNullOrEmpty(SearchText) && SearchText!.Length > 2;

    /// <summary>
    /// IsSearchLoading raises no change event, so the code that changes it raises NothingFound
    /// itself.
    /// </summary>
    public bool NothingFound => ShowResults && !IsSearchLoading && SearchItems?.Count <= 0;

    public bool IsSearchLoading { get; set; }

    public int BasketQuantity
    {
        get => _basketQuantity;
        set => SetProperty(ref _basketQuantity, value);
    }

    protected ICatalogueVmService CatalogueVmService => Mvx.IoCProvider.Resolve<ICatalogueVmService>();
    protected IBasketService BasketService => Mvx.IoCProvider.Resolve<IBasketService>();
    protected IAnalyticsService AnalyticsService => Mvx.IoCProvider.Resolve<IAnalyticsService>();

    public override Task Initialize()
    {
        // Подписываемся на сообщения о изменении количества товара
        _productQuantityChangedToken = Messenger.Subscribe<ProductQuantityChangedMessage>(OnProductQuantityChanged);
        // Called once without a message so the count is loaded at start rather than after the
        // first basket change.
        OnProductQuantityChanged(null);

        return base.Initialize();
    }

    private void OnSearchExecute()
    {
        // Clearing the text cancels any pending search and empties the list at once, without
        // waiting for the delay.
        if (string.IsNullOrEmpty(SearchText))
        {
            searchCTS.Cancel();
            searchCTS.Dispose();
            searchCTS = new CancellationTokenSource();

            SearchItems.Clear();
            IsSearchLoading = false;
            RaisePropertyChanged(nameof(NothingFound));
        }
        else
        {
            if (searchCTS != null)
            {
                // Example: keystrokes at 1000 ms and 1300 ms are 300 ms apart, under 512, so the
                // first search's token is cancelled and that search quits after its delay. A
                // keystroke 600 ms after the last leaves the earlier token alone, so the earlier
                // search still runs to the end.
                if (stopwatch.ElapsedMilliseconds - lastQueryTime < SearchDelay)
                {
                    searchCTS.Cancel();
                    searchCTS.Dispose();

                    searchCTS = new CancellationTokenSource();
                }
                lastQueryTime = stopwatch.ElapsedMilliseconds;
            }

            // The token is read now, so a later replacement of searchCTS does not reach this
            // search.
            Task.Run(() => SearchAsync(searchCTS.Token), searchCTS.Token);
        }
    }

    private async Task SearchAsync(CancellationToken token)
    {
        IsSearchLoading = true;
        RaisePropertyChanged(nameof(NothingFound));

        if (token.IsCancellationRequested)
            return;

        // The delay takes no token, so a cancelled search still waits the full delay and stops at
        // the next check.
        await Task.Delay(SearchDelay);

        if (token.IsCancellationRequested)
            return;

        var result = await CatalogueVmService.SearchCatalogue(SearchText!);

        if (token.IsCancellationRequested)
            return;

        // Results are assigned on the main thread because views bind to them. The token is checked
        // again because cancellation can arrive while this is queued. It is awaited, so NothingFound
        // and the analytics below read these results.
        await InvokeOnMainThreadAsync(() =>
        {
            if (token.IsCancellationRequested)
                return;

            SearchItems = result;
            SetupSearchContext();
        });

        IsSearchLoading = false;

        RaisePropertyChanged(nameof(NothingFound));

        // NothingFound is also false when the text is under three characters, so analytics can run
        // for those results too; SetupAnalytics itself skips empty lists.
        if (!NothingFound)
        {
            SetupAnalytics(SearchItems!);
        }
    }

    private void SetupSearchContext()
    {
        // Tags each row as coming from catalogue search, with the text current at this moment.
        foreach (var item in SearchItems)
        {
            item.ItemContext = new ProductItemContext(ProductItemContextType.CatalogSearch, SearchText);
        }
    }

    /// <summary>
    /// Runs on a worker thread so the search does not wait for it; it fills in Categories on
    /// product rows before reporting them.
    /// </summary>
    private void SetupAnalytics(MvxObservableCollection<CatalogueSearchItemVM> items)
    {
        Task.Run(async () =>
        {
            if (!items.IsNullOrEmpty())
            {
                // Category rows are left out; for the other rows CategoryId serves as the product
                // id, both in the request and in the match below.
                var nonCategoryItems = items.Where(r => r.IsCategory == false).ToList();

                var ids = nonCategoryItems
                    .Select(r => r.CategoryId).ToList();

                var productsCategories = await CatalogueVmService.LoadProductCategoriesForIds(ids);

                foreach (var item in nonCategoryItems)
                {
                    // Only the first entry with a matching ProductId is used; rows with no entry
                    // keep their existing Categories.
                    var pc = productsCategories.Where(r => r.ProductId == item.CategoryId).FirstOrDefault();
                    if (pc != null)
                    {
                        item.Categories = pc.Categories;
                    }
                }

                AnalyticsService.OnShowProductsInCategoryEvent(nonCategoryItems.ToAnalyticsProducts());
            }
        });
    }

    /// <summary>
    /// Category rows open a nested catalogue when they are folders and a product listing otherwise;
    /// any other row opens product details.
    /// </summary>
    private async Task OnSearchSelectionChangedExecute(CatalogueSearchItemVM item)
    {
        if (item.IsCategory)
        {
            if (item.IsFolder)
            {
                // Push to CatalogueInnerViewModel
                await NavigationService.Navigate<CatalogueInnerViewModel, CatalogueItemVM>(item, null);
            }
            else
            {
                // Push to ProductsListingViewModel
                await NavigationService.Navigate<ProductsListingViewModel, CatalogueSearchItemVM>(item, null);
            }
        }
        else
        {
            // Не для списка, поэтому отдельно обрабатываем
            await NavigationService.Navigate<OfferProductDetailsViewModel, OfferProductSearchBundle>(
                new OfferProductSearchBundle(new OfferProductItemVm { ProductId = item.CategoryId, Categories = item.Categories, ItemContext = new ProductItemContext(ProductItemContextType.CatalogSearch, SearchText), NeedShortInfo = true })
                {
                    ShowModal = IsModal,
                });
        }
    }

    private async Task OnGoToBasketExecute()
    {
        await NavigationService.Navigate<Talvotor.Core.ViewModels.Basket.BasketViewModel>(null);
    }

    private void OnProductQuantityChanged(ProductQuantityChangedMessage? message)
    {
        // Runs on a worker thread; any failure is swallowed, so BasketQuantity keeps its previous
        // value.
        Task.Run(async () =>
        {
            try
            {
                BasketQuantity = await BasketService.GetQuantity();
            }
            catch (Exception)
            {
            }
        });
    }

    private void Unsubscribe()
    {
        if (_productQuantityChangedToken != null)
        {
            Messenger.Unsubscribe<ProductQuantityChangedMessage>(_productQuantityChangedToken);
            _productQuantityChangedToken = null;
        }
    }

    /// <summary>
    /// When viewFinishing is false the subscription stays, so the counter keeps updating for a view
    /// that may come back.
    /// </summary>
    public override void ViewDestroy(bool viewFinishing = true)
    {
        if (viewFinishing)
        {
            Unsubscribe();
        }

        base.ViewDestroy(viewFinishing);
    }
}
