/*
 * Drives the shopping basket screen. It loads the basket items, asks the customer service for a
 * transaction preview, and turns the preview's string amounts into the bonus, coupon and total
 * figures the view binds to. Toggling bonus use, selecting a coupon, a quantity-change message and
 * deleting an item all call PreviewTransaction. That method uses a lock and the shared IsLoading
 * flag so only one preview runs at a time, and it queues one follow-up run for requests made
 * meanwhile. ApplyChanges then updates item prices, CRM properties, the coupon list and the coupon
 * discount from the preview. The order command stays disabled until a preview has arrived and no
 * load is running, and the messenger subscriptions taken in the constructor are released when an
 * order is created or the view finishes.
 */
using Talvotor.API.Model.Analytics;
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Catalogue;
using Talvotor.API.Models.Coupons;
using Talvotor.API.Models.Customer;
using Talvotor.Core.Extensions;
using Talvotor.Core.Helpers;
using Talvotor.Core.Localization.Basket;
using Talvotor.Core.Messages.Basket;
using Talvotor.Core.Model.Analytics;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Services;
using Talvotor.Core.Services.Catalogue;
using Talvotor.Core.Services.Customer;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Talvotor.Core.Services.Basket;
using Talvotor.Core.Services.Navigation;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Basket.Delivery;
using Talvotor.Core.ViewModels.Offers.OfferProducts.Items;
using Talvotor.Core.ViewModels.Basket.Items;
using Talvotor.Core.ViewModels.OfferProductDetails;

namespace Talvotor.Core.ViewModels.Basket
{
    public class BasketViewModel : BaseViewModel
    {
        /// <summary>
        /// Messenger subscription tokens. Unsubscribe uses them to release each subscription and
        /// then sets them to null, so later calls skip them.
        /// </summary>
        private MvxSubscriptionToken _productQuantityChangedToken;
        private MvxSubscriptionToken _itemDeletedToken;
        private MvxSubscriptionToken _orderCreatedToken;
        /// <summary>
        /// Holds the last non-null preview returned by the service. ApplyChanges replaces it only
        /// when a new preview arrives, and OnOrderCanExecute keeps ordering disabled while it is
        /// null.
        /// </summary>
        private CustomerTransactionPreview _transactionPreview;
        /// <summary>
        /// Guards the check-and-set of IsLoading and _previewPending in PreviewTransaction, so two
        /// threads cannot both start a preview.
        /// </summary>
        private readonly object _previewLock = new object();
        /// <summary>
        /// Set when a preview is requested while IsLoading is true. The running preview reads it in
        /// its finally block and starts one more run, so several requests made in the meantime
        /// collapse into a single extra preview.
        /// </summary>
        private bool _previewPending;

        private IMvxCommand _selectionChangedCommand;
        private IMvxCommand _couponSelectionCommand;
        private IMvxCommand _orderCommand;

        private MvxObservableCollection<BasketItemVM> _items;
        private MvxObservableCollection<BasketCouponItemVM> _coupons;

        private decimal _bonusTotal;
        private decimal _orderBonus;
        private string _bonusTotalStr;
        private decimal _bonusAvailable;
        private string _bonusAvailableStr;
        private bool _useBonus;
        private decimal _sumPrice;
        private bool _empty;
        private decimal _couponsDiscount;

        /// <summary>
        /// Commands are created on first access and cached, so bindings and the
        /// RaiseCanExecuteChanged calls all use the same instance.
        /// </summary>
        public IMvxCommand SelectionChangedCommand => _selectionChangedCommand ?? (_selectionChangedCommand = new MvxAsyncCommand<BasketItemVM>(OnSelectionChangedExecute));
        public IMvxCommand CouponSelectionCommand => _couponSelectionCommand ?? (_couponSelectionCommand = new MvxCommand<BasketCouponItemVM>(OnCouponSelectionExecute));
        /// <summary>
        /// The can-execute state is recomputed only when RaiseCanExecuteChanged is called, which
        /// LoadData, PreviewTransaction and OnItemDeleted do around their state changes.
        /// </summary>
        public IMvxCommand OrderCommand => _orderCommand ?? (_orderCommand = new MvxAsyncCommand(OnOrderExecute, OnOrderCanExecute));

        public MvxObservableCollection<BasketItemVM> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        /// <summary>
        /// Replacing the collection raises HasCoupons here; changes inside the collection raise it
        /// through Coupons_CollectionChanged instead.
        /// </summary>
        public MvxObservableCollection<BasketCouponItemVM> Coupons { 
            get => _coupons;
            set {
                SetProperty(ref _coupons, value);
                RaisePropertyChanged(() => HasCoupons);
            }  
        }

        public bool HasCoupons => !Coupons.IsNullOrEmpty();

        /// <summary>
        /// The customer's bonus balance. Setting it also rebuilds the localized label and notifies
        /// HasBonusTotal, since both are derived from this value.
        /// </summary>
        public decimal BonusTotal
        {
            get => _bonusTotal;
            set
            {
                _ = SetProperty(ref _bonusTotal, value);
                BonusTotalStr = BasketResources.BonusTotal + " " + AmountFormatter.FormatAmount(value);
                RaisePropertyChanged(() => HasBonusTotal);
            }
        }

        public decimal OrderBonus
        {
            get => _orderBonus;
            set
            {
                _ = SetProperty(ref _orderBonus, value);
            }
        }

        public string BonusTotalStr
        {
            get => _bonusTotalStr;
            set => SetProperty(ref _bonusTotalStr, value);
        }

        /// <summary>
        /// The bonus amount that can be spent on this order, which ApplyChanges caps at the
        /// balance; the setter refreshes its label.
        /// </summary>
        public decimal BonusAvailable
        {
            get => _bonusAvailable;
            set
            {
                _ = SetProperty(ref _bonusAvailable, value);
                BonusAvailableStr = BasketResources.UseBonus + " " + AmountFormatter.FormatAmount(value);
            }
        }

        public string BonusAvailableStr
        {
            get => _bonusAvailableStr;
            set => SetProperty(ref _bonusAvailableStr, value);
        }

        /// <summary>
        /// Every assignment starts a background preview, even when the value is unchanged, because
        /// the SetProperty result is not checked. The preview recalculates SumPrice with or without
        /// the bonus.
        /// </summary>
        public bool UseBonus
        {
            get => _useBonus;
            set
            {
                SetProperty(ref _useBonus, value);
                Task.Run(PreviewTransaction);
            }
        }

        public bool HasBonusTotal => BonusTotal > 0;

        public decimal SumPrice
        {
            get => _sumPrice;
            set => SetProperty(ref _sumPrice, value);
        }

        public bool Empty
        {
            get => _empty;
            set => SetProperty(ref _empty, value);
        }

        public decimal CouponsDiscount
        {
            get => _couponsDiscount;
            set => SetProperty(ref _couponsDiscount, value);
        }

        protected IBasketVmService BasketVmService { get; private set; }
        protected ICustomerVmService CustomerVmService { get; private set; }
        protected IAnalyticsService AnalyticsService { get; }
        protected ICatalogueVmService CatalogueService { get; }
        
        /// <summary>
        /// One shared context instance is assigned to each basket item and to the offer opened from
        /// the basket.
        /// </summary>
        private ProductItemContext _basketContext = new(ProductItemContextType.FROM_BASKET, "FROM_BASKET");
        
        public BasketViewModel(IBasketVmService basketVmService, ICustomerVmService customerVmService, IAnalyticsService analyticsService, ICatalogueVmService catalogueService)
        {
            Title = BasketResources.BasketTitle;
            BasketVmService = basketVmService;
            CustomerVmService = customerVmService;
            AnalyticsService = analyticsService;
            CatalogueService = catalogueService;

            // Set through the field so that construction does not start the preview the UseBonus
            // setter would trigger.
            _useBonus = true;
            _itemDeletedToken = Messenger.Subscribe<ItemDeletedMessage>(OnItemDeleted);
            _productQuantityChangedToken = Messenger.Subscribe<ProductQuantityChangedMessage>(OnProductQuantityChanged);
            _orderCreatedToken = Messenger.Subscribe<OrderCreatedMessage>(OnOrderCreated);
            
            // The collection is created before the handler is attached. UpdateCoupons later
            // changes this same instance through Clear and ReplaceWith, so the handler keeps
            // HasCoupons current.
            Coupons = new MvxObservableCollection<BasketCouponItemVM>();
            Coupons.CollectionChanged += Coupons_CollectionChanged;
        }
        
        private void Coupons_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(() => HasCoupons);
        }

        private async Task OnSelectionChangedExecute(BasketItemVM item)
        {
            // Wraps the basket item as an offer for the details screen. The price prefers
            // OrderPrice over Price, and the old price prefers OldPrice over OrderOldPrice.
            OfferProductItemVm offer = new OfferProductItemVm(item.BasketItem)
            {  
                Price = item.BasketItem?.OrderPrice ?? item.BasketItem.Price, 
                OldPrice = item.BasketItem?.OldPrice ?? item.BasketItem.OrderOldPrice,
                ItemContext = _basketContext
            };
            await NavigationService.Navigate<OfferProductDetailsViewModel, OfferProductBundle>(new OfferProductBundle(offer)
            {
                ShowModal = true
            });
        }

        private void OnCouponSelectionExecute(BasketCouponItemVM item)
        {
            // Taps are ignored while a load or preview is running, so the selection cannot change
            // under a request in flight.
            if (IsLoading)
            {
                return;
            }
            
            // Toggles the tapped coupon and clears every other one, so at most one coupon is
            // selected. Tapping the selected coupon deselects it, and the next preview then runs
            // with no coupon.
            item.IsSelected = !item.IsSelected;
            
            if (Coupons.IsNullOrEmpty() == false)
            {
                Coupons.Where(coupon => coupon != item).ForEach(c => c.IsSelected = false);
            }
            
            // Not awaited. The preview's result rebuilds Coupons, and the selection then comes
            // from the applied coupons the service returns.
            Task.Run(PreviewTransaction);
        }

        private async Task OnOrderExecute()
        {
            // Example: a check total of 1000 with 100 bonus used gives SumPrice 900, so Price is
            // 1000 (the amount before bonus), BonusUsed is 100 and TotalPrice is 900. With
            // UseBonus off, Price and TotalPrice both equal SumPrice.
            await NavigationService.Navigate<DeliveryViewModel, BasketOrderBundle>(new BasketOrderBundle
            {
                Price = SumPrice + (UseBonus ? BonusAvailable : 0),
                BonusUsed = UseBonus? BonusAvailable : 0,
                Items = Items.Select(item => item.BasketItem),
                ApplyCoupons = Coupons?.Where(c => c.IsSelected).Select(c => c.Coupon).ToList(),
                TotalPrice = SumPrice
            });
        }

        private bool OnOrderCanExecute()
        {
            // Ordering needs an idle view model, at least one item and a received preview.
            return !IsLoading && !Items.IsNullOrEmpty() && _transactionPreview != null;
        }

        public override Task Initialize()
        {
            return LoadData();
        }

        private async Task LoadData()
        {
            // Setting IsLoading first disables the order command and makes any preview requested
            // during the load queue itself instead of running.
            IsLoading = true;

            OrderCommand.RaiseCanExecuteChanged();

            Items = await BasketVmService.LoadItemsIfNeeded();
            
            // Items must already be loaded here, because their context is assigned from this
            // collection.
            SetupBasketItemsContext();

            CheckEmpty();
            // IsLoading is cleared before calling PreviewTransaction, which would otherwise just
            // queue itself and return. A preview queued during the load then runs once more after
            // this one.
            IsLoading = false;
            OrderCommand.RaiseCanExecuteChanged();
            await PreviewTransaction();

            // Show-cart analytics are sent only for a non-empty basket, after the preview has
            // finished.
            if (Items.Any())
            {
                SetupAnalytics((list) => AnalyticsService.OnShowCart(list));
            }
        }

        private void SetupBasketItemsContext()
        {
            foreach (var item in Items)
            {
                item.BasketItem.ItemContext = _basketContext;
            }
        }

        private async Task PreviewTransaction()
        {
            // An empty basket skips the preview and leaves the previous totals and
            // _transactionPreview in place.
            if (Empty)
            {
                return;
            }

            // A preview requested while another preview or the initial load is running is queued
            // and runs after the current one finishes, so at most one request is in flight.
            lock (_previewLock)
            {
                if (IsLoading)
                {
                    _previewPending = true;
                    return;
                }

                _previewPending = false;
                IsLoading = true;
            }

            try
            {
                OrderCommand.RaiseCanExecuteChanged();

                // The balance is fetched before the preview so that ApplyChanges can cap the
                // spendable bonus at it.
                BonusTotal = await CustomerVmService.GetBonusBalance(AppSettings.CustomerId);
                
                // The request is built from the current items, the UseBonus flag and the selected
                // coupons; a null Coupons collection passes null.
                var newTrPreview = await CustomerVmService.PreviewTransaction(
                    AppSettings.OrderId.ToString(),
                    AppSettings.CustomerId,
                    UseBonus,
                    Items.Select(item => item.BasketItem),
                    Coupons?.Where(c => c.IsSelected).Select(c => c.Coupon));
                
                ApplyChanges(newTrPreview, BonusTotal);
            }
            catch (Exception ex)
            {
                // A failure in either call shows a generic error alert and leaves the previous
                // figures in place, and the finally block still clears IsLoading.
                await UserDialogs.Alert(BasketResources.Error);
            }
            finally
            {
                // IsLoading is cleared and the pending flag is read under the same lock. A request
                // that arrives afterwards sees IsLoading false and starts its own preview instead
                // of being lost.
                bool runAgain;
                lock (_previewLock)
                {
                    IsLoading = false;
                    runAgain = _previewPending;
                }
                OrderCommand.RaiseCanExecuteChanged();
                if (runAgain)
                {
                    // The rerun clears _previewPending when it takes the lock, so the chain ends
                    // once a run finishes with no new request having arrived.
                    await PreviewTransaction();
                }
            }
        }

        /// <summary>
        /// Every amount in the preview is a string parsed with the invariant culture, and a missing
        /// or unparseable value counts as zero. A null preview changes nothing.
        /// </summary>
        private void ApplyChanges(CustomerTransactionPreview newTransactionPreview, decimal bounsTotal)
        {
            if (newTransactionPreview != null)
            {
                _transactionPreview = newTransactionPreview;
                
                // Example: a MaxBonusPayment of "150.50" with a balance of 100 gives
                // BonusAvailable 100, while a balance of 200 gives 150.50.
                BonusAvailable = Math.Min(decimal.TryParse(_transactionPreview.LS?.Sale?.MaxBonusPayment, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal maxBonusPayment) ? maxBonusPayment : decimal.Zero, bounsTotal);
                OrderBonus = decimal.TryParse(_transactionPreview.LS?.Sale?.TotalBonus, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal totalBonus) ? totalBonus : decimal.Zero;
                var totalCheck = decimal.TryParse(_transactionPreview.LS?.Sale?.TotalCheck, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal sumPrice) ? sumPrice : decimal.Zero;
                // Example: TotalCheck "1000" with BonusAvailable 100 gives 900 when bonus is used.
                // BonusAvailable must be set before this line, because this line reads it.
                SumPrice = totalCheck - (UseBonus ? BonusAvailable : decimal.Zero);

                if (_transactionPreview.LS?.Sale?.Item != null)
                {
                    var transactionItems = _transactionPreview.LS?.Sale?.Item;
                    UpdateBasketItems(transactionItems, Items);
                }

                // When both coupon lists are null, Coupons and CouponsDiscount keep their previous
                // values.
                if (_transactionPreview.AvailableCoupons != null || _transactionPreview.AppliedCoupons != null)
                {
                    UpdateCoupons(_transactionPreview.AvailableCoupons, _transactionPreview.AppliedCoupons);
                    UpdateCouponDiscount(_transactionPreview.LS?.Sale?.Item, _transactionPreview.AppliedCoupons);
                }
            }
        }
        
        private void UpdateBasketItems(List<Item> transactionItems, MvxObservableCollection<BasketItemVM> currentItems)
        {
            // Preview lines are matched to basket items by Id. Lines with no matching item are
            // ignored, and basket items missing from the preview keep their values.
            foreach (var item in transactionItems)
            {
                var currentItem = currentItems.FirstOrDefault(it => it.BasketItem.Id == item.Id);
                if (currentItem != null)
                {
                    var newPrice = decimal.TryParse(item.NewPrice, NumberStyles.Number, CultureInfo.InvariantCulture, out var newDecimal) ? newDecimal : decimal.Zero;
                    var pastPrice = decimal.TryParse(item.Price, NumberStyles.Number, CultureInfo.InvariantCulture, out var pastDecimal) ? pastDecimal : decimal.Zero;

                    // A zero or unparseable NewPrice leaves the item's price unchanged. Example:
                    // Price "120" and NewPrice "99" set Price to 99, and set OldPrice to 120 only
                    // if the item had none; an existing OldPrice is never overwritten.
                    if (newPrice != decimal.Zero)
                    {
                        currentItem.Price = newPrice;
                        if (!currentItem.OldPrice.HasValue && newPrice != pastPrice)
                        {
                            currentItem.OldPrice = pastPrice;
                        }
                    }
                    
                    // These fields are overwritten on every preview, so a line without a Discount
                    // leaves the item with null action fields.
                    currentItem.BasketItem.ActionDescription = item.Discount?.ActionDescription;
                    currentItem.BasketItem.ActionId = item.Discount?.ActionId;

                    // Only the first LP entry is copied into the item's CRM properties, keyed by
                    // its Id. An existing property with that code gets the new value; otherwise a
                    // new one is added.
                    var lpProperty = item.Discount?.LP?.FirstOrDefault();
                    
                    if (lpProperty is not null)
                    {
                        var lpCode = lpProperty.Id;
                        var lpValue = lpProperty.Description;
                        var crmProperty =
                            currentItem.BasketItem.CrmProperties.FirstOrDefault(propertyItem => propertyItem.Code == lpCode);
                        
                        if (crmProperty != null)
                        {
                            crmProperty.Value = lpValue;
                        }
                        else
                        {
                            currentItem.BasketItem.CrmProperties.Add(new BasketItemCrmParameter(lpCode, lpValue));
                        }
                    }
                }
            }
        }

        private void UpdateCoupons(List<Coupon> availableCoupons, List<Coupon> appliedCupons)
        {
            // When both lists are null or empty, the coupon list is cleared.
            if (availableCoupons.IsNullOrEmpty() && appliedCupons.IsNullOrEmpty())
            {
                if (!Coupons.IsNullOrEmpty())
                {
                    Coupons.Clear();
                }
                return;
            }
            
            // Applied coupons come first and are marked selected, followed by the available ones
            // unselected. The whole collection is replaced, so any local selection gives way to
            // what the service reports as applied.
            var newCoupons = new List<BasketCouponItemVM>();
            if (!appliedCupons.IsNullOrEmpty())
            {
                newCoupons.AddRange(appliedCupons.Select(c => ToCouponItemVM(c, true)));
            }
            if (!availableCoupons.IsNullOrEmpty())
            {
                newCoupons.AddRange(availableCoupons.Select(c => ToCouponItemVM(c)));
            }
            
            Coupons.ReplaceWith(newCoupons);
        }
        
        private void UpdateCouponDiscount(List<Item> items, List<Coupon> appliedCupons)
        {
            // Without items or applied coupons there is no coupon discount, so it is reset to
            // zero.
            if (items.IsNullOrEmpty() || appliedCupons.IsNullOrEmpty())
            {
                CouponsDiscount = decimal.Zero;
                return;
            }
            
            // Sums the ResultValue of every LP entry whose UsedCoupons contains any applied coupon
            // key, skipping unparseable values. Example: two items with LP results "10" and "5.5"
            // tied to an applied coupon give 15.5.
            decimal totalCouponDiscount = 0;
            
            // A set gives constant-time key lookups; duplicate keys collapse into one entry.
            HashSet<string> appliedCouponKeys = new HashSet<string>(appliedCupons.Select(c => c.Key));
            
            foreach (var item in items)
            {
                if (item.Discount?.LP != null)
                {
                    foreach (var lp in item.Discount?.LP)
                    {
                        if (lp.UsedCoupons?.Any(c => appliedCouponKeys.Contains(c.Key)) == true && decimal.TryParse(lp.ResultValue, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal discount))
                        {
                            totalCouponDiscount += discount;
                        }
                    }
                }
            }
            
            CouponsDiscount = totalCouponDiscount;
        }

        private BasketCouponItemVM ToCouponItemVM(Coupon coupon, bool isSelected = false)
        {
            return new BasketCouponItemVM(coupon)
            {
                IsSelected = isSelected
            };
        }

        /// <summary>
        /// Removes the item locally first, then runs a preview from the local Items, then deletes
        /// the item through the service, sends analytics and announces the change.
        /// </summary>
        protected virtual async void OnItemDeleted(ItemDeletedMessage message)
        {
            if (Items.IsNullOrEmpty())
            {
                return;
            }
            
            var id = message.Id;
            var item = Items.FirstOrDefault(x => x.BasketItem.Id.Equals(id));

            if (item != null)
            {
                // Removal and CheckEmpty are marshalled to the main thread because Items is bound
                // to the view.
                InvokeOnMainThread(() =>
                {
                    _ = Items.Remove(item);
                    CheckEmpty();
                });
                await PreviewTransaction();
                OrderCommand.RaiseCanExecuteChanged();
                await BasketVmService.DeleteItem(id);

                SetupAnalyticsOnDelete(item.BasketItem);

                // Every subscriber receives this message, including this view model's own
                // OnProductQuantityChanged, which runs another preview and the quantity analytics.
                Messenger.Publish(new ProductQuantityChangedMessage(this));
            }
        }

        private void OnProductQuantityChanged(ProductQuantityChangedMessage message)
        {
            // Empty is updated first, because PreviewTransaction returns early for an empty basket
            // and the checks below read it.
            CheckEmpty();
            // Update analytics are sent only after the preview task completes and only if the
            // basket is still non-empty; an empty basket sends the empty-basket event below
            // instead.
            Task.Run(PreviewTransaction).ContinueWith(t =>
            {
                if (!Empty)
                {
                    SetupAnalytics(list => AnalyticsService.OnUpdateBusketItems(list));
                }
            });
            
            if (Empty)
            {
                AnalyticsService.OnEmptyBasket();
            }
        }

        private void OnOrderCreated(OrderCreatedMessage message)
        {
            // Once an order exists, this view model stops reacting to item, quantity and order
            // messages.
            Unsubscribe();
        }

        /// <summary>
        /// Each token is released at most once, so a repeat call, such as from ViewDestroy after an
        /// order, does nothing.
        /// </summary>
        private void Unsubscribe()
        {
            if (_productQuantityChangedToken != null)
            {
                Messenger.Unsubscribe<ProductQuantityChangedMessage>(_productQuantityChangedToken);
                _productQuantityChangedToken = null;
            }

            if (_itemDeletedToken != null)
            {
                Messenger.Unsubscribe<ItemDeletedMessage>(_itemDeletedToken);
                _itemDeletedToken = null;
            }

            if (_orderCreatedToken != null)
            {
                Messenger.Unsubscribe<OrderCreatedMessage>(_orderCreatedToken);
                _orderCreatedToken = null;
            }
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Subscriptions and the coupon handler are released only when the view is finishing;
            // otherwise the view model keeps receiving messages.
            if (viewFinishing)
            {
                Unsubscribe();
                if (Coupons != null)
                {
                    Coupons.CollectionChanged -= Coupons_CollectionChanged;
                }
            }

            base.ViewDestroy(viewFinishing);
        }

        private void CheckEmpty()
        {
            Empty = Items.IsNullOrEmpty();
        }

        private void SetupAnalyticsOnDelete(BasketItem basketItem)
        {
            // In the background, this loads the categories for the one deleted product, attaches
            // them if any are found, and sends the delete event either way.
            if (basketItem is not null)
            {
                Task.Run(async () =>
                {
                    var productCategories = (await CatalogueService.LoadProductCategoriesForIds(new List<string>() { basketItem.Id }))
                        .FirstOrDefault();
                    
                    if (productCategories is not null)
                    {
                        basketItem.Categories = productCategories.Categories;
                    }
                    
                    AnalyticsService.OnDeleteFromBasketEvent(basketItem.ToAnalyticsProduct());
                });
            }
        }
        
        private void SetupAnalytics(Action<IEnumerable<AnalyticsProduct>> action)
        {
            // In the background, this loads the categories for all current item ids in one call
            // and attaches each match by ProductId. It then passes the items as analytics products
            // to the given action, and sends nothing for an empty basket.
            Task.Run(async () =>
            {
                var idsList = Items.Select(c => c.BasketItem.Id).ToList();
                if (!Items.IsNullOrEmpty())
                {
                    var productCategories = await CatalogueService.LoadProductCategoriesForIds(idsList);
                    foreach (var item in Items)
                    {
                        var productCategory = productCategories.Where(
                            ctg => ctg.ProductId == item.BasketItem.Id).FirstOrDefault();
                        if (productCategory != null)
                        {
                            item.BasketItem.Categories = productCategory.Categories;
                        }
                    }
                    action(Items.ToAnalyticsProducts());
                }
            });
        }
    }
}
