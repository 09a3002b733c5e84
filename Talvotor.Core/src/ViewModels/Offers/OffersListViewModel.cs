/*
 * Shows a paged list of offers filtered by store and category, and is reachable through the
 * "promolist" deeplink. Initialization first loads the categories, adding a categories filter
 * beside the built-in shops filter, and then fetches page one. The filter list is handed to the
 * filters screen. When an OffersFilterChangedMessage arrives, the first page is reloaded from the
 * selections the filter objects currently hold. Later pages are appended through LoadMoreCommand
 * for as long as the last page came back full.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Talvotor.Core.Attributes;
using Talvotor.Core.Messages.Offers;
using Talvotor.Core.Model;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Services.Offers;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.OfferDetails;
using Talvotor.Core.ViewModels.Offers.Items;
using Talvotor.Core.ViewModels.Offers.OffersFilters.Items;
using Talvotor.Core.ViewModels.OffersFilters;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Offers
{
    [Deeplink("promolist")]
    public class OffersListViewModel : BaseViewModel, IIncrementalLoadingViewModel, IMvxViewModel<DeeplinkBundle>
    {
        /// <summary>
        /// Page size for every request. A response of exactly this many items is taken to mean more
        /// pages may follow.
        /// </summary>
        private const int OFFERS_PAGE_SIZE = 20;

        /// <summary>
        /// Sent as the only parent-category id on both the first-page and load-more requests.
        /// </summary>
        private const string CATEGORY_PARENT_ID = "2";

        public IMvxCommand FiltersCommand { get; private set; }

        public IMvxCommand<OfferItemVm> GoToOfferDetailsCommand { get; private set; }
            
        public IMvxCommand LoadMoreCommand { get; private set; }

        private MvxObservableCollection<OfferItemVm> _offerItems;
        public MvxObservableCollection<OfferItemVm> OfferItems
        {
            get => _offerItems;
            set => SetProperty(ref _offerItems, value);
        }

        public bool CanLoadMore => _canLoadMore;

        private bool _loadingMore;
        public bool LoadingMore
        {
            get => _loadingMore;
            set => SetProperty(ref _loadingMore, value);
        }

        /// <summary>
        /// Resolved from the IoC container during construction, so the service must already be
        /// registered when this view model is created.
        /// </summary>
        private readonly IOffersVmService _offersVmService = Mvx.IoCProvider.Resolve<IOffersVmService>();

        private List<IOffersFilterItemVm> _filters;

        private MvxSubscriptionToken _filterMsgToken;

        /// <summary>
        /// Starts true so the first load-more is allowed, then follows the size of each returned
        /// page.
        /// </summary>
        private bool _canLoadMore = true;

        public OffersListViewModel()
        {
            Title = Localization.Offers.OffersResources.Title;

            // Only the shops filter exists at construction. The categories filter is appended once
            // categories load.
            _filters = new List<IOffersFilterItemVm>
            {
                new OffersShopsFilterItemVm()
            };

            // The token is kept in a field because MvvmCross messenger subscriptions are weak by
            // default and end when their token is collected.
            _filterMsgToken = Messenger.Subscribe<OffersFilterChangedMessage>(OnFilterApplyMessage);

            InitializeCommands();
        }

        /// <summary>
        /// Runs the awaited sequence: categories first, then the first offers page.
        /// </summary>
        public override Task Initialize()
        {
            return Load();
        }

        public void Prepare(DeeplinkBundle parameter)
        {
            
        }

        private void InitializeCommands()
        {
            // Passes the list itself, not a copy, so changes made elsewhere to these filter
            // objects are read by the next load.
            FiltersCommand = new MvxCommand(() => NavigationService.Navigate<OffersFiltersViewModel, List<IOffersFilterItemVm>>(_filters));

            GoToOfferDetailsCommand = new MvxCommand<OfferItemVm>(offerItem => NavigationService.Navigate<OfferDetailsViewModel, IMvxBundle>(new OfferBundle(offerItem)));
            
            // The can-execute check reads CanLoadMore, which simply exposes _canLoadMore.
            LoadMoreCommand = new MvxAsyncCommand(LoadMoreOffers, () => CanLoadMore);
        }

        private async Task Load()
        {
            await LoadCategories();

            await LoadOffers();
        }

        private async Task LoadOffers()
        {
            IsLoading = true;
            try
            {
                var shopFilter = _filters.FirstOrDefault(f => f is OffersShopsFilterItemVm) as OffersShopsFilterItemVm;
                // Shop selections must be ints and are sent as strings, for example selections 1
                // and 3 become "1" and "3". A missing filter or null selection leaves the query
                // null.
                var shopQr = shopFilter?.SelectedValues?.Cast<int>().Select(id => id.ToString()).ToArray();
                
                var categoriesFilter = _filters.FirstOrDefault(f => f is OffersCategoriesFilterItemVm) as OffersCategoriesFilterItemVm;
                // Category selections must be OfferCategoryItemVm instances, and only their Ids
                // are sent.
                var categoriesQr = categoriesFilter?.SelectedValues?.Cast<OfferCategoryItemVm>().Select(category => category.Id).ToArray();
                
                // Always requests page 1, so each filter change restarts paging from the top.
                var offerItems = await _offersVmService.GetOfferItems(1, OFFERS_PAGE_SIZE, shopQr, categoriesQr, new string[] { CATEGORY_PARENT_ID }, OnUnbindCTS);

                if (offerItems != null)
                {
                    // Replaces the whole collection. On a null response the previous items and
                    // paging flag are kept.
                    OfferItems = new MvxObservableCollection<OfferItemVm>(offerItems);
                    // For example, 20 returned items keeps paging on, while 13 turns it off.
                    _canLoadMore = offerItems.Count == OFFERS_PAGE_SIZE;
                }
            }
            catch (Exception ex)
            {
                OnException(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        private async Task LoadMoreOffers()
        {
            // Needs OfferItems from an earlier successful load, since the page number reads its
            // Count. If it is null, the resulting exception goes to OnException.
            LoadingMore = true;

            try
            {
                var shopFilter = _filters.FirstOrDefault(f => f is OffersShopsFilterItemVm) as OffersShopsFilterItemVm;
                var shopQr = shopFilter?.SelectedValues?.Cast<int>().Select(id => id.ToString()).ToArray();
                
                var categoriesFilter = _filters.FirstOrDefault(f => f is OffersCategoriesFilterItemVm) as OffersCategoriesFilterItemVm;
                var categoriesQr = categoriesFilter?.SelectedValues?.Cast<OfferCategoryItemVm>().Select(category => category.Id).ToArray();

                // Page number is derived from the items held, e.g. 40 loaded items give page 3 (40
                // / 20 + 1).
                var offers = await _offersVmService.GetOfferItems(_offerItems.Count / OFFERS_PAGE_SIZE + 1, OFFERS_PAGE_SIZE, shopQr, categoriesQr, new string[] { CATEGORY_PARENT_ID }, OnUnbindCTS);

                if (offers != null)
                {
                    // The paging flag update and the append both happen on the main thread, so the
                    // bound collection changes there.
                    InvokeOnMainThread(() =>
                    {
                        _canLoadMore = offers.Count == OFFERS_PAGE_SIZE;
                        OfferItems.AddRange(offers);
                    });
                }
                else
                {
                    // A null page stops further load-more requests.
                    _canLoadMore = false;
                }
            }
            catch (Exception ex)
            {
                OnException(ex);
            }
            finally
            {
                IsLoading = false;
                LoadingMore = false;
            }
        }

        /// <summary>
        /// Errors are swallowed so a category failure still lets Load fetch offers, just without a
        /// categories filter.
        /// </summary>
        private async Task LoadCategories()
        {
            IsLoading = true;

            try
            {
                var categories = await _offersVmService.GetOfferCategories(OnUnbindCTS);

                if (categories != null)
                {
                    // Adds a new categories filter whose values are the fetched categories. Every
                    // successful call appends another one.
                    await InvokeOnMainThreadAsync(() => _filters.Add(new OffersCategoriesFilterItemVm()
                    {
                        Values = categories
                    }));
                }
            }
            catch
            {
                //avoid crash
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Async void so it fits the messenger callback signature. LoadOffers handles its own
        /// exceptions, so none escape from here.
        /// </summary>
        private async void OnFilterApplyMessage(OffersFilterChangedMessage message)
        {
            await LoadOffers();
        }
    }
}
