/*
 * Shows a paged product list, filled from an offer, a catalogue category or the customer's
 * favourites, depending on which Prepare overload ran before Initialize. Initialize, load-more,
 * reload and a returned filter result all go through LoadProducts. LoadProducts raises a busy flag
 * for the request kind, picks a source loader from ProductsContextSource, and clears the flags on
 * the main thread in its finally block. Each loader changes OfferProducts on the main thread, then
 * syncs favourite flags from local favourites and stamps every item with the shared context. It
 * then starts a background task that attaches categories and sends an analytics event. In
 * favourites mode, removal messages are subscribed to at Initialize and unsubscribed when the view
 * finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

using Talvotor.API.Model.Analytics;
using Talvotor.API.Models.Catalogue;
using Talvotor.Core.Constants;
using Talvotor.Core.Extensions;
using Talvotor.Core.Localization.Favourites;
using Talvotor.Core.Messages.Offers;
using Talvotor.Core.Model.App;
using Talvotor.Core.Model.Navigation.Parameters;
using Talvotor.Core.Model.Navigation.Results;
using Talvotor.Core.Services.Catalogue;
using Talvotor.Core.Services.Favourites;
using Talvotor.Core.Services.Offers;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Base.ResultAwaiting;
using Talvotor.Core.ViewModels.Base.ResultSetting;
using Talvotor.Core.ViewModels.Catalogue;
using Talvotor.Core.ViewModels.Catalogue.Items;
using Talvotor.Core.ViewModels.OfferProductDetails;
using Talvotor.Core.ViewModels.Offers.Items;
using Talvotor.Core.ViewModels.Offers.OfferProducts.Items;

using Talvotor.Core.Model.Analytics;
using Talvotor.Core.Model.Bundle;


namespace Talvotor.Core.ViewModels.OfferProducts
{
    public abstract class OfferProductsViewModel : CatalogueSearchViewModel,
        IResultAwaitingViewModel<CatalogueAppliedFiltersResult>,
        IIncrementalLoadingViewModel,
        IMvxViewModel<OfferBundle>,
        IMvxViewModel<CatalogueItemVM>,
        IMvxViewModel<DeeplinkBundle>,
        IMvxViewModel<CatalogueSearchItemVM>
    {
        /// <summary>
        /// Chooses which busy flag LoadProducts raises. Only Initial clears the list and recomputes
        /// FilterNoResults; LoadMore and Reload leave the existing items in place before the loader
        /// runs.
        /// </summary>
        protected enum LoadProductsRequest
        {
            Initial,
            LoadMore,
            Reload
        }

        /// <summary>
        /// Page size sent to the offer and catalogue services, and also the paging threshold: a
        /// page of exactly 50 items allows another request, and anything shorter ends paging.
        /// </summary>
        private const int PRODUCTS_PAGE_SIZE = 50;

        /// <summary>
        /// Services are resolved from the IoC container when fields initialize, so they exist
        /// before the constructor body calls InitializeCommands.
        /// </summary>
        private readonly IOffersVmService _offersVmService = Mvx.IoCProvider.Resolve<IOffersVmService>();
        private readonly ICatalogueVmService _catalogueVmService = Mvx.IoCProvider.Resolve<ICatalogueVmService>();
        private readonly IFavouritesVmService _favouritesVmService = Mvx.IoCProvider.Resolve<IFavouritesVmService>();

        /// <summary>
        /// Set only by the CatalogueItemVM overload; SetupAnalyticsDataCatalogue splits it on '/'
        /// into category names.
        /// </summary>
        private string _catalogueName;
        /// <summary>
        /// Starts true and is rewritten by every loader after each fetch; LoadMoreCommand's
        /// can-execute reads it through CanLoadMore.
        /// </summary>
        private bool _canLoadMore = true;
        private CatalogueItemVM _catalogueItem;
        /// <summary>
        /// Each Prepare overload replaces this, and SetupProductsContext copies it onto every
        /// loaded item.
        /// </summary>
        private ProductItemContext _productsContext;
        /// <summary>
        /// Non-null only in favourites mode; kept in a field because an MvvmCross messenger
        /// subscription lasts only as long as its token is referenced.
        /// </summary>
        private MvxSubscriptionToken _removeOfferProductToken;
        private OfferItemVm _offer;
        private bool _loadingMore;
        private bool _isReloading;
        private MvxObservableCollection<OfferProductItemVm> _offerProducts;
        private List<AppliedFilter> _appliedFilters;
        private bool _filterNoResults;

        // Properties
        public ProductItemContextType ProductsContextSource { get; private set; }
        public IMvxCommand<OfferProductItemVm> GoToProductDetailsCommand { get; private set; }
        public IMvxCommand LoadMoreCommand { get; private set; }
        public IMvxCommand GoToFilterCommand { get; private set; }
        public IMvxCommand ReloadCommand { get; private set; }

        public OfferItemVm Offer 
        { 
            get => _offer; 
            set => SetProperty(ref _offer, value); 
        }

        public bool CanLoadMore 
        { 
            get => _canLoadMore; 
        }

        public bool LoadingMore 
        { 
            get => _loadingMore; 
            set => SetProperty(ref _loadingMore, value); 
        }

        public bool IsReloading 
        { 
            get => _isReloading; 
            set => SetProperty(ref _isReloading, value); 
        }

        public MvxObservableCollection<OfferProductItemVm> OfferProducts
        {
            get => _offerProducts;
            set => SetProperty(ref _offerProducts, value);
        }

        public List<AppliedFilter> AppliedFilters
        {
            get => _appliedFilters;
            set => SetProperty(ref _appliedFilters, value);
        }

        public bool FilterNoResults 
        { 
            get => _filterNoResults; 
            set => SetProperty(ref _filterNoResults, value); 
        }

        /// <summary>
        /// Computed, so nothing raises its change event automatically; the code raises
        /// "OfferProductsEmpty" by name after every list or busy-flag change.
        /// </summary>
        public bool OfferProductsEmpty => !IsLoading && OfferProducts.Count == 0 && !IsReloading;

        /// <summary>
        /// Defaults to catalogue mode with an empty-named context, so the collections and context
        /// are never null even before a Prepare overload runs.
        /// </summary>
        public OfferProductsViewModel()
        {
            OfferProducts = new MvxObservableCollection<OfferProductItemVm>();
            AppliedFilters = new List<AppliedFilter>();
            _productsContext = new ProductItemContext(ProductItemContextType.Catalogue, "");
            ProductsContextSource = ProductItemContextType.Catalogue;
            InitializeCommands();
        }

        /// <summary>
        /// The context is replaced before the switch, e.g. scheme "fav" gives context name
        /// "Deeplink/fav". An unknown scheme returns early, leaving the source as set before; with
        /// no _catalogueItem, LoadCatalogueProducts then loads nothing.
        /// </summary>
        public void Prepare(DeeplinkBundle parameter)
        {
            _productsContext = new ProductItemContext(ProductItemContextType.Deeplink, "Deeplink/" + parameter.Scheme);
            switch (parameter.Scheme)
            {
                case "dir":
                    ProductsContextSource = ProductItemContextType.Catalogue;
                    _catalogueItem = new CatalogueItemVM
                    {
                        CategoryId = parameter.Data.TryGetValue("id", out var id) ? id : "0"
                    };
                    // An empty title lets SetupAnalyticsDataCatalogue fill it from the first
                    // category name after loading.
                    Title = string.Empty;
                    break;

                case "fav":
                    ProductsContextSource = ProductItemContextType.Favourites;
                    Title = FavouritesResources.Title;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Writes _offer directly, so no Offer change event fires; the title comes from the server
        /// response in LoadOfferProducts.
        /// </summary>
        public void Prepare(OfferBundle parameter)
        {
            _productsContext = new ProductItemContext(ProductItemContextType.Offer, parameter.Offer.Title);
            ProductsContextSource = ProductItemContextType.Offer;
            _offer = parameter.Offer;
        }

        public void Prepare(CatalogueItemVM parameter)
        {
            _productsContext = new ProductItemContext(ProductItemContextType.Catalogue, parameter.Name);
            ProductsContextSource = ProductItemContextType.Catalogue;
            _catalogueItem = parameter;
            Title = parameter.Name;
            _catalogueName = parameter.FullCatalogueName;
        }

        /// <summary>
        /// Reuses the search item's own context instead of building one, and leaves _catalogueName
        /// unset, so the catalogue analytics path works without a known category path.
        /// </summary>
        public void Prepare(CatalogueSearchItemVM parameter)
        {
            _productsContext = parameter.ItemContext;
            ProductsContextSource = ProductItemContextType.Catalogue;
            _catalogueItem = parameter;
            Title = parameter.Name;
        }

        /// <summary>
        /// MvvmCross calls this before any parameterized Prepare, so a parameter overload overrides
        /// these favourites defaults; only a parameterless navigation stays in favourites mode.
        /// </summary>
        public override void Prepare()
        {
            _productsContext = new ProductItemContext(ProductItemContextType.Favourites, "Favourites");
            ProductsContextSource = ProductItemContextType.Favourites;
        }

        public override async Task Initialize()
        {
            // The subscription is made before the first load so removals during loading are
            // already handled.
            if(ProductsContextSource == ProductItemContextType.Favourites)
            {
                _removeOfferProductToken = Messenger.Subscribe<OfferProductItemRemovedMessage>(OnOfferItemRemoved);
            }

            await base.Initialize();
            await LoadProducts(LoadProductsRequest.Initial);
        }

        private void OnOfferItemRemoved(OfferProductItemRemovedMessage message)
        {
            if (OfferProducts != null)
            {
                // Matches on BasketId against the message's Index; when nothing matches,
                // FirstOrDefault yields null and Remove leaves the list unchanged.
                OfferProducts.Remove(OfferProducts.Where((p) => { return p.BasketId == message.Index; }).FirstOrDefault());
                this.RaisePropertyChanged("OfferProductsEmpty");
            }
        }

        private void InitializeCommands()
        {
            // Navigation is not awaited, so the click analytics event is sent right after it
            // starts.
            GoToProductDetailsCommand = new MvxCommand<OfferProductItemVm>((OfferProductItemVm productItem) =>
            {
                NavigationService.Navigate<OfferProductDetailsViewModel, OfferProductBundle>(new OfferProductBundle(productItem));
                AnalyticsService.OnClickProductEvent(productItem.ToAnalyticsProduct());
            });

            // Execution is gated by CanLoadMore, which the loaders update after each page.
            LoadMoreCommand = new MvxAsyncCommand(async () =>
            {
                await LoadProducts(LoadProductsRequest.LoadMore);
            }, () => CanLoadMore);

            GoToFilterCommand = new MvxAsyncCommand(OnGoToFilterExecute);

            ReloadCommand = new MvxAsyncCommand(async () =>
            {
                await LoadProducts(LoadProductsRequest.Reload);
            });
        }

        /// <summary>
        /// Central load entry point. It sets flags for the request kind, dispatches on
        /// ProductsContextSource, sends loader exceptions to OnException, and always clears all
        /// three busy flags in finally.
        /// </summary>
        protected async Task LoadProducts(LoadProductsRequest request)
        {
            switch (request)
            {
                case LoadProductsRequest.Initial:
                    // Clearing first matters because the offer and catalogue loaders derive the
                    // page or offset from OfferProducts.Count; with an empty list both start at
                    // the beginning.
                    OfferProducts.Clear();
                    FilterNoResults = false;
                    IsLoading = true;
                    break;

                case LoadProductsRequest.LoadMore:
                    LoadingMore = true;
                    break;

                case LoadProductsRequest.Reload:
                    IsReloading = true;
                    break;
            }
            
            // Raised after the flags change so the view's empty state hides while loading.
            await this.RaisePropertyChanged("OfferProductsEmpty");

            try
            {
                switch (ProductsContextSource)
                {
                    case ProductItemContextType.Favourites:
                        await LoadFavouritesProducts();
                        break;

                    case ProductItemContextType.Catalogue:
                        await LoadCatalogueProducts();
                        break;

                    case ProductItemContextType.Offer:
                        await LoadOfferProducts();
                        break;

                    default:
                        // Returning here still runs the finally block, so the busy flags are reset
                        // even for an unknown source.
                        return;
                }
            }
            catch (Exception e)
            {
                // Exceptions are handed to OnException and not rethrown, so command execution
                // completes normally.
                OnException(e);
            }
            finally
            {
                InvokeOnMainThread(() =>
                {
                    if (request == LoadProductsRequest.Initial)
                    {
                        // Only an Initial load decides this. With one filter applied and zero
                        // items it is true; with no filters and zero items it stays false, and the
                        // plain empty state comes from OfferProductsEmpty.
                        FilterNoResults = !AppliedFilters.IsNullOrEmpty() && OfferProducts.IsNullOrEmpty();
                    }
                    IsLoading = false;
                    LoadingMore = false;
                    IsReloading = false;
                });
                await this.RaisePropertyChanged("OfferProductsEmpty");
            }
        }

        private async Task LoadOfferProducts()
        {
            if (_offer != null)
            {
                // A 1-based page number from the current count, rounded up: Count 0 gives 49/50+1
                // = 1, Count 50 gives 99/50+1 = 2, and Count 51 gives 100/50+1 = 3.
                int productsPage = (OfferProducts.Count + PRODUCTS_PAGE_SIZE - 1) / PRODUCTS_PAGE_SIZE + 1;
                // Uses only the offer's first store id; an empty StoreIds makes First() throw,
                // which LoadProducts catches. OnUnbindCTS lets the request be cancelled.
                var offerProductsList = await _offersVmService.GetOfferProducts(_offer, _offer.StoreIds.First()?.ToString(), productsPage, PRODUCTS_PAGE_SIZE, OnUnbindCTS);
                // A null response or null Products leaves the list, the title and _canLoadMore
                // unchanged.
                if (offerProductsList?.Products != null)
                {
                    InvokeOnMainThread(() =>
                    {
                        // A full page of 50 allows another load; e.g. 37 items ends paging.
                        _canLoadMore = offerProductsList.Products.Count == PRODUCTS_PAGE_SIZE;
                        Title = offerProductsList.Title;
                        OfferProducts.AddRange(offerProductsList.Products);
                        SyncProductsFavourites();
                        SetupProductsContext();
                        SetupAnalyticsDataOffer();
                    });
                }
            }
        }

        private async Task LoadCatalogueProducts()
        {
            if(_catalogueItem != null)
            {
                // Unlike the offer path, the catalogue service gets the current count as an item
                // offset (e.g. 100 after two full pages), together with the currently applied
                // filters.
                var offerProductsList = await _catalogueVmService.LoadProductsInCategory(_catalogueItem.CategoryId, OfferProducts.Count, PRODUCTS_PAGE_SIZE, null, AppliedFilters);
                InvokeOnMainThread(() =>
                {

                    // A null result compares as not equal to 50, so paging stops; the sync and
                    // analytics steps below still run on whatever is already listed.
                    _canLoadMore = offerProductsList?.Count == PRODUCTS_PAGE_SIZE;
                    if (!offerProductsList.IsNullOrEmpty())
                    {
                        OfferProducts.AddRange(offerProductsList);
                    }
                    SyncProductsFavourites();
                    SetupProductsContext();
                    SetupAnalyticsDataCatalogue();
                });
            }
        }

        private async Task LoadFavouritesProducts()
        {
            //!! Пагинация отсутствует для избранного по-сути
            var offerProductsList = await _favouritesVmService.GetFromFavourites(AppSettings.CustomerId, OnUnbindCTS);
            // Favourites come back as one full list, so paging is switched off and the collection
            // is replaced instead of appended.
            InvokeOnMainThread(() =>
            {
                _canLoadMore = false;
                // A null response keeps the previous favourites on screen.
                if(offerProductsList != null) { OfferProducts.ReplaceWith(offerProductsList); }
                SyncProductsFavourites();
                SetupProductsContext();
                // Favourites use the offer analytics path, which looks up categories per item by
                // BasketId.
                SetupAnalyticsDataOffer();
            });
        }

        /// <summary>
        /// Reassigns the context on every item, including earlier pages, so newly appended items
        /// get it too.
        /// </summary>
        private void SetupProductsContext()
        {
            foreach(OfferProductItemVm productItem in OfferProducts)
            {
                productItem.ItemContext = _productsContext;
            }
        }

        /// <summary>
        /// Needs _catalogueItem, which only the catalogue, search and "dir" deeplink paths set. The
        /// chosen filters come back through ResultSet, not through this method.
        /// </summary>
        private async Task OnGoToFilterExecute()
        {
            await NavigationService.NavigateSubscribingToResult<CatalogueFilterViewModel, CatalogueAppliedFiltersParameter, CatalogueAppliedFiltersResult>(this, new CatalogueAppliedFiltersParameter
            {
                CategoryId = _catalogueItem.CategoryId,
                AppliedFilters = AppliedFilters
            });
        }

        #region IResultAwaitingViewModel<CatalogueAppliedFiltersResult> Members

        MvxSubscriptionToken IResultAwaitingViewModel<CatalogueAppliedFiltersResult>.ResultAwaitingToken { get; set; }

        /// <summary>
        /// A null filter list is ignored. A reload happens only if the new list is non-empty or
        /// filters were applied before: none to empty does nothing, while two to empty clears the
        /// filters and reloads. It returns true in every case.
        /// </summary>
        bool IResultAwaitingViewModel<CatalogueAppliedFiltersResult>.ResultSet(IResultSettingViewModel<CatalogueAppliedFiltersResult> sender, CatalogueAppliedFiltersResult newFilters)
        {
            if (newFilters.AppliedFilters != null)
            {
                if (newFilters.AppliedFilters.Count > 0 || !AppliedFilters.IsNullOrEmpty())
                {
                    AppliedFilters = newFilters.AppliedFilters;
                    // Not awaited so the result callback returns at once; the reload then runs on
                    // the main thread.
                    InvokeOnMainThread((async () =>
                    {
                        await LoadProducts(LoadProductsRequest.Initial);
                    }));
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Resyncs on every appearance so favourite changes made on other screens show on return.
        /// </summary>
        public override void ViewAppearing()
        {
            base.ViewAppearing();
            SyncProductsFavourites();
        }

        /// <summary>
        /// Both flags come from whether the item's BasketId is in the locally stored favourites
        /// list.
        /// </summary>
        private void SyncProductsFavourites()
        {
            var localFavItems = _favouritesVmService.GetLocalFavouritesItems();
            OfferProducts.ForEach((p) =>
            {
                p.IsFavourite = p.IsFavouriteClick = localFavItems.Contains(p.BasketId);
            });
        }

        /// <summary>
        /// The null check and the reset to null make repeat calls harmless.
        /// </summary>
        private void Unsubscribe()
        {
            if (_removeOfferProductToken != null)
            {
                Messenger.Unsubscribe<OfferProductItemRemovedMessage>(_removeOfferProductToken);
                _removeOfferProductToken.Dispose();
                _removeOfferProductToken = null;
            }
        }

        /// <summary>
        /// Unsubscribes only when the view is finishing, so a destroy that is not finishing keeps
        /// removal messages flowing.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            if (viewFinishing)
            {
                Unsubscribe();
            }
            base.ViewDestroy(viewFinishing);
        }

        /// <summary>
        /// Runs on the thread pool without being awaited. Categories come from _catalogueName split
        /// on '/', e.g. "Food/Dairy/Milk" gives three names. When
        /// AnalyticsProduct.CategoriesMissing says so, they are fetched for the first product's
        /// ProductId instead, and that one list is given to every item before the event is sent.
        /// </summary>
        private void SetupAnalyticsDataCatalogue()
        {
            Task.Run(async () =>
            {
                if(!OfferProducts.IsNullOrEmpty()) 
                {
                    var categories = _catalogueName?.Split('/').ToList();
                    var loadCategories = AnalyticsProduct.CategoriesMissing(categories);
                    if(loadCategories)
                    {
                        var productCategories = await _catalogueVmService.LoadProductCategoriesForIds(new List<string> { OfferProducts.FirstOrDefault().ProductId });
                        if(productCategories != null)
                        {
                            var productCategory = productCategories.FirstOrDefault();
                            if (productCategory != null)
                            {
                                categories = productCategory.Categories;
                            }
                        }
                    }
                    foreach(OfferProductItemVm offerProduct in OfferProducts)
                    {
                        offerProduct.Categories = categories;
                    }
                    if(Title.IsNullOrEmpty()) 
                    {
                        Title = categories.FirstOrDefault();
                    }
                    AnalyticsService.OnShowProductsInCategoryEvent(OfferProducts.ToAnalyticsProducts());
                }
            });
        }

        /// <summary>
        /// Runs on the thread pool without being awaited. It sends all BasketIds in one request and
        /// matches results back by ProductId equal to BasketId; unmatched items keep their
        /// categories. The analytics event is sent only when the category response is non-null.
        /// </summary>
        private void SetupAnalyticsDataOffer()
        {
            Task.Run(async () =>
            {
                if(!OfferProducts.IsNullOrEmpty())
                {
                    List<string> productIds = OfferProducts.Select((item) =>
                    {
                        return item.BasketId;
                    }).ToList();
                    var productCategories = await _catalogueVmService.LoadProductCategoriesForIds(productIds);
                    if(productCategories != null)
                    {
                        foreach(OfferProductItemVm offerProduct in OfferProducts)
                        {
                            var categoriesForOfferProduct = productCategories.Where((ctg) => ctg.ProductId == offerProduct.BasketId).FirstOrDefault();
                            if(categoriesForOfferProduct != null)
                            {
                                offerProduct.Categories = categoriesForOfferProduct.Categories;
                            }
                        }
                        AnalyticsService.OnShowProductsInCategoryEvent(OfferProducts.ToAnalyticsProducts());

                    }
                }
            });
        }
    }
}
