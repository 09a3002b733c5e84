/*
 * Lets the user choose a delivery address for a basket order, either a pickup point or a courier
 * address, and enables the payment button only for a valid choice. Prepare restores both address
 * lists from preferences and wraps each stored entity in an item view model whose callbacks lead
 * back to the selection, edit and delete methods here. Every add, edit or delete writes the
 * changed list back under its key. Adding and editing go through address screens whose result
 * returns through the AddressEntityBundle ResultSet, and a city change returns through the string
 * ResultSet. The two-slot _selectedItems array holds the current choice per kind and drives the
 * payment flags, and a courier choice first asks the delivery service for a price.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Talvotor.Core.Enums;
using Talvotor.Core.Extensions;
using Talvotor.Core.Helpers;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Model.Navigation.Address;
using Talvotor.Core.Models;
using Talvotor.Core.Provider.Preferences;
using Talvotor.Core.Services.Basket;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Base.ResultAwaiting;
using Talvotor.Core.ViewModels.Base.ResultSetting;
using Talvotor.Core.ViewModels.Basket.Delivery.Address.Items;
using Talvotor.Core.ViewModels.Basket.Delivery.Items;
using Talvotor.Core.ViewModels.Basket.Enumerations;
using Talvotor.Core.ViewModels.Basket.Items;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using MvvmCross.Plugin.Messenger;
using System.Collections.Generic;
using Talvotor.Core.ViewModels.Cabinet;
using Talvotor.Core.Localization.Basket;

namespace Talvotor.Core.ViewModels.Basket.Delivery
{
    public partial class DeliveryViewModel : BaseViewModel<BasketOrderBundle>, IResultAwaitingViewModel<AddressEntityBundle>, IResultAwaitingViewModel<string>

    {
        /// <summary>
        /// Resolved from the IoC container in the constructor rather than injected; it loads and
        /// saves both address lists.
        /// </summary>
        protected IPreferencesProvider PreferencesProvider { get; }


        private BasketOrderBundle _basketOrderBundle;

        /// <summary>
        /// Preference keys for the courier and pickup address entities; each save writes the whole
        /// list under its key.
        /// </summary>
        private const string CourierAddressesKey = "CourierDeliveryAddresses";
        private const string PickupAddressesKey = "PickupDeliveryAddresses";

        private IDeliveryVMService _deliveryService;


        private MvxObservableCollection<DeliveryAddressItemVM> _courierItems;

        public MvxObservableCollection<DeliveryAddressItemVM> CourierItems
        {
            get => _courierItems;
            set => SetProperty(ref _courierItems, value);
        }

        private MvxObservableCollection<DeliveryAddressItemVM> _pickupItems;

        public MvxObservableCollection<DeliveryAddressItemVM> PickupItems
        {
            get => _pickupItems;
            set => SetProperty(ref _pickupItems, value);
        }


        public int CurrentPage { get; set; }

        private bool _isPickupTabSelected;

        /// <summary>
        /// Both payment flags read this value, so both are raised along with it.
        /// </summary>
        public bool IsPickupTabSelected
        {
            get => _isPickupTabSelected;
            set
            {
                SetProperty(ref _isPickupTabSelected, value);
                RaisePropertyChanged(() => AllowPaymentButtonPickup);
                RaisePropertyChanged(() => AllowPaymentButtonCourier);
            }
        }

        /// <summary>
        /// Both flags read a slot of _selectedItems, so Prepare must have created the array first.
        /// A flag is true only when its tab is shown and its slot holds an item with CanDelivery
        /// set.
        /// </summary>
        public bool AllowPaymentButtonPickup => _selectedItems[0]?.CanDelivery == true && IsPickupTabSelected;
        public bool AllowPaymentButtonCourier => _selectedItems[1]?.CanDelivery == true && !IsPickupTabSelected;

        /// <summary>
        /// Index 0 holds the selected pickup item and index 1 the selected courier item; null means
        /// nothing is chosen for that kind.
        /// </summary>
        private DeliveryAddressItemVM[] _selectedItems;
        private string _deliveryPrice;

        public string DeliveryPrice
        {
            get => _deliveryPrice;
            private set => SetProperty(ref _deliveryPrice, value);
        }

        /// <summary>
        /// Last price returned by the delivery service; -1 marks an address the courier cannot
        /// serve.
        /// </summary>
        private int _deliveryPriceValue;

        /// <summary>
        /// Starts from the stored user city; the string ResultSet compares it with
        /// AppSettings.UsersCity to detect a city change.
        /// </summary>
        private string _cityString = AppSettings.UsersCity;

        public string CityString
        {
            get => _cityString;
            private set => SetProperty(ref _cityString, value);
        }

        public DeliveryViewModel(IDeliveryVMService deliveryService)
        {

            Title = BasketResources.Delivery;
            PreferencesProvider = Mvx.IoCProvider.Resolve<IPreferencesProvider>();
            _deliveryService = deliveryService;

        }

        /// <summary>
        /// Each call builds fresh lists and an empty selection array, then refills the lists from
        /// preferences. Restored items start unselected, so both slots stay null and both payment
        /// flags false until the user chooses again. The pickup tab is shown first.
        /// </summary>
        public override void Prepare(BasketOrderBundle parameter)
        {
            _basketOrderBundle = parameter;
            PickupItems = new MvxObservableCollection<DeliveryAddressItemVM>();
            CourierItems = new MvxObservableCollection<DeliveryAddressItemVM>();
            _selectedItems = new DeliveryAddressItemVM[2];

            var loadedCourierEntities = PreferencesProvider.LoadIEnumerable<MapMarkerItem>(CourierAddressesKey);
            var loadedPickupEntities = PreferencesProvider.LoadIEnumerable<PickupPointItem>(PickupAddressesKey);

            // IsNullOrEmpty covers both a missing key and an empty stored list, and in either case
            // the collection stays empty.
            if (!loadedCourierEntities.IsNullOrEmpty())
            {
                CourierItems.AddRange(loadedCourierEntities.Select(
                    (entity) =>
                        new DeliveryAddressItemVM(entity, OnSelectionChangedExecute, EditAddressItem, DeleteAddressItem, isSelected: false, isPickup: false)));
            }


            if (!loadedPickupEntities.IsNullOrEmpty())
            {
                PickupItems.AddRange(loadedPickupEntities.Select(
                    (entity) =>
                        new DeliveryAddressItemVM(entity, OnSelectionChangedExecute, EditAddressItem, DeleteAddressItem, isSelected: false, isPickup: true)));
            }

            IsPickupTabSelected = true;

            // Raised once all state is set, so bindings read the new lists, tab and flags
            // together.
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Maps the service price to display text: -1 gives the No text, 0 the Free text, and a
        /// positive value is formatted as an amount. Any other negative value leaves DeliveryPrice
        /// unchanged.
        /// </summary>
        private void SetCourierDeliveryPrice(decimal price)
        {
            if (price == -1) DeliveryPrice = BasketResources.No;
            if (price == 0) DeliveryPrice = BasketResources.Free;
            if (price > 0) DeliveryPrice = AmountFormatter.FormatAmount(price);
        }

        #region Commands        

        private IMvxCommand _addCourierAddressCommand;
        public IMvxCommand AddCourierAddressCommand
        {
            get
            {

                return _addCourierAddressCommand ??= new MvxAsyncCommand(AddCourierAddressExecute);
            }
        }

        /// <summary>
        /// Opens the courier address screen with an empty entity in Adding mode. The chosen address
        /// returns through the AddressEntityBundle ResultSet, which appends it.
        /// </summary>
        private async Task AddCourierAddressExecute()
        {
            await NavigationService.NavigateSubscribingToResult<SelectCourierAddressViewModel, AddressEntityBundle, AddressEntityBundle>(this, new AddressEntityBundle()
            {
                AddressEntity = new AddressEntity(),
                DeliveryEntityMode = DeliveryEntityMode.Adding,
                DeliveryType = DeliveryType.Courier
            });

        }

        private IMvxCommand _addPickupAddressCommand;
        public IMvxCommand AddPickupAddressCommand
        {
            get
            {

                return _addPickupAddressCommand ??= new MvxAsyncCommand(AddPickupAddressExecute);
            }
        }

        /// <summary>
        /// Follows the same flow for pickup points. ResultSet appends the returned point to
        /// PickupItems and selects it.
        /// </summary>
        private async Task AddPickupAddressExecute()
        {
            await NavigationService.NavigateSubscribingToResult<SelectPickupAddressViewModel, AddressEntityBundle, AddressEntityBundle>(this, new AddressEntityBundle()
            {
                AddressEntity = new AddressEntity(),
                DeliveryEntityMode = DeliveryEntityMode.Adding,
                DeliveryType = DeliveryType.Pickup
            });

        }

        /// <summary>
        /// Every item gets this method as its edit callback. The bundle carries the item and its
        /// current index in its own list, and ResultSet uses that index to replace the item in
        /// place.
        /// </summary>
        private async Task EditAddressItem(DeliveryAddressItemVM item, AddressEntity entity)
        {
            if (item.IsPickup)
            {
                await NavigationService.NavigateSubscribingToResult<SelectPickupAddressViewModel, AddressEntityBundle, AddressEntityBundle>(
                    this,
                    new AddressEntityBundle()
                    {
                        DeliveryAddressItem = item,
                        AddressEntity = entity,
                        DeliveryEntityMode = DeliveryEntityMode.Editing,
                        DeliveryType = DeliveryType.Pickup,
                        OriginalEntityIndex = PickupItems.IndexOf(item)
                    });

            }
            else
            {
                await NavigationService.NavigateSubscribingToResult<SelectCourierAddressViewModel, AddressEntityBundle, AddressEntityBundle>(
                    this,
                    new AddressEntityBundle()
                    {
                        DeliveryAddressItem = item,
                        AddressEntity = entity,
                        DeliveryEntityMode = DeliveryEntityMode.Editing,
                        DeliveryType = DeliveryType.Courier,
                        OriginalEntityIndex = CourierItems.IndexOf(item)
                    });

            }
        }

        MvxSubscriptionToken IResultAwaitingViewModel<AddressEntityBundle>.ResultAwaitingToken
        {
            get;
            set;
        }

        /// <summary>
        /// Handles results from the add and edit screens. A null entity means no address came back,
        /// and nothing changes. Items are never changed in place: a new item view model is built,
        /// the list is saved, and any selection change starts on a background task that is not
        /// awaited. The method always returns true at once.
        /// </summary>
        bool IResultAwaitingViewModel<AddressEntityBundle>.ResultSet(IResultSettingViewModel<AddressEntityBundle> sender, AddressEntityBundle addressEntityResult)
        {
            var entity = addressEntityResult.AddressEntity;
            var oldItem = addressEntityResult.DeliveryAddressItem;

            if (entity == null)
            {
                return true;
            }

            if (addressEntityResult.DeliveryType == DeliveryType.Pickup)
            {
                if (addressEntityResult.DeliveryEntityMode == DeliveryEntityMode.Adding)
                {
                    // Only one pickup item may show as selected, so the others are cleared before
                    // the new one is added as selected.
                    PickupItems.ForEach(i => i.IsSelected = false);

                    var newItem = new DeliveryAddressItemVM(
                        entity,
                        OnSelectionChangedExecute,
                        EditAddressItem,
                        DeleteAddressItem,
                        isSelected: true,
                        isPickup: true);

                    PickupItems.Add(newItem);

                    PreferencesProvider.SaveIEnumerable(
                        PickupItems.Select((item) => item.AddressEntity),
                        PickupAddressesKey);

                    // Stores the new item in slot 0 and raises the pickup payment flag.
                    _ = Task.Run(
                        async () =>
                            await OnSelectionChangedExecute(newItem));
                }
                else if (addressEntityResult.DeliveryEntityMode == DeliveryEntityMode.Editing)
                {
                    // The replacement keeps the selection state and kind of the item being edited.
                    var newItem = new DeliveryAddressItemVM(
                        entity,
                        OnSelectionChangedExecute,
                        EditAddressItem,
                        DeleteAddressItem,
                        isSelected: oldItem.IsSelected,
                        isPickup: oldItem.IsPickup);

                    var indexOfOldItem = addressEntityResult.OriginalEntityIndex;

                    // Replaces the old item at its original index. For [A, B, C] with B at index
                    // 1, Insert gives [A, B', B, C], and RemoveAt(2) drops B, leaving [A, B', C].
                    PickupItems.Insert(indexOfOldItem, newItem);
                    PickupItems.RemoveAt(indexOfOldItem + 1);

                    PreferencesProvider.SaveIEnumerable(
                        PickupItems.Select((item) => item.AddressEntity),
                        PickupAddressesKey);

                    // An edited selection is selected again, so its slot holds the new address.
                    if (newItem.IsSelected)
                        _ = Task.Run(async () => await OnSelectionChangedExecute(newItem));
                }
            }

            if (addressEntityResult.DeliveryType == DeliveryType.Courier)
            {
                if (addressEntityResult.DeliveryEntityMode == DeliveryEntityMode.Adding)
                {
                    // A new pickup point starts selected, but a new courier address starts
                    // unselected. OnSelectionChangedExecute selects it only if the price lookup
                    // says delivery is possible.
                    var newItem = new DeliveryAddressItemVM(
                        entity,
                        OnSelectionChangedExecute,
                        EditAddressItem,
                        DeleteAddressItem,
                        isSelected: false,
                        isPickup: false);

                    CourierItems.Add(newItem);

                    PreferencesProvider.SaveIEnumerable(
                        CourierItems.Select((item) => item.AddressEntity),
                        CourierAddressesKey);

                    // Starts the price lookup for the new address, which also puts it in slot 1.
                    _ = Task.Run(
                        async () =>
                        await OnSelectionChangedExecute(newItem));
                }
                else if (addressEntityResult.DeliveryEntityMode == DeliveryEntityMode.Editing)
                {
                    var indexOfOldItem = addressEntityResult.OriginalEntityIndex;

                    var newItem = new DeliveryAddressItemVM(
                            entity,
                            OnSelectionChangedExecute,
                            EditAddressItem,
                            DeleteAddressItem,
                            isSelected: oldItem.IsSelected,
                            isPickup: oldItem.IsPickup);
                    CourierItems.Insert(
                        indexOfOldItem,
                        newItem);
                    // Uses the same insert-then-remove replacement as for pickup items. The new
                    // item sits at indexOfOldItem, and the old one, pushed to the next index, is
                    // removed.
                    CourierItems.RemoveAt(indexOfOldItem + 1);

                    PreferencesProvider.SaveIEnumerable(
                        CourierItems.Select((item) => item.AddressEntity),
                        CourierAddressesKey);

                    // The price of an edited selection is looked up again for the new address.
                    if (newItem.IsSelected)
                        _ = Task.Run(async () => await OnSelectionChangedExecute(newItem));
                }
            }
            return true;
        }

        /// <summary>
        /// Every item gets this method as its delete callback. The list and storage key follow the
        /// item's kind. When the item is the stored selection of its kind, the slot and payment
        /// flag of the tab currently shown are cleared. The remaining list is then saved, so the
        /// deletion persists past the next Prepare. It returns a completed task to fit the
        /// asynchronous callback shape.
        /// </summary>
        private Task DeleteAddressItem(DeliveryAddressItemVM item)
        {
            var isPickup = item.IsPickup;

            MvxObservableCollection<DeliveryAddressItemVM> items = isPickup ? PickupItems : CourierItems;

            if ((isPickup ? _selectedItems[0] : _selectedItems[1]) == item)
            {
                if (!IsPickupTabSelected)
                    _selectedItems[1] = null;
                else
                    _selectedItems[0] = null;

                if (!IsPickupTabSelected)
                    RaisePropertyChanged(() => AllowPaymentButtonCourier);
                else
                    RaisePropertyChanged(() => AllowPaymentButtonPickup);
            }

            items.Remove(item);

            PreferencesProvider.SaveIEnumerable(
                items.Select((x) => x.AddressEntity),
                isPickup ? PickupAddressesKey : CourierAddressesKey);

            return Task.CompletedTask;
        }

        private IMvxCommand _toPaymentCommand;
        public IMvxCommand ToPaymentCommand
        {
            get => _toPaymentCommand ??= new MvxAsyncCommand(NavigateToPayment);
        }

        private IMvxCommand _changeCityCommand;
        public IMvxCommand ChangeCityCommand => _changeCityCommand ??= new MvxAsyncCommand(OnCityExecute);

        /// <summary>
        /// Empties the pickup list and its slot and saves the empty list, so the old points are not
        /// restored later. Both payment flags are raised afterwards.
        /// </summary>
        private async Task ResetPickupItems()
        {
            PickupItems.Clear();
            _selectedItems[0] = null;

            PreferencesProvider.SaveIEnumerable(
                PickupItems.Select((item) => item.AddressEntity),
                PickupAddressesKey);
            await RaisePropertyChanged(() => AllowPaymentButtonCourier);
            await RaisePropertyChanged(() => AllowPaymentButtonPickup);
        }

        private IMvxCommand _selectionChangedCommand;
        public IMvxCommand SelectionChangedCommand
        {
            get
            {
                return _selectionChangedCommand
                    ??= new MvxAsyncCommand<DeliveryAddressItemVM>(OnSelectionChangedExecute);
            }
        }

        /// <summary>
        /// Shared by the command and the item callbacks. A pickup item is selected at once. A
        /// courier item needs a price first: the slot is set before the lookup, and the item is
        /// selected only when the price is not -1. An unavailable address or a failing call shows
        /// an alert instead.
        /// </summary>
        private async Task OnSelectionChangedExecute(DeliveryAddressItemVM item)
        {
            if (item.IsPickup == true)
            {
                _selectedItems[0] = item;
                PickupItems.ForEach(it => it.IsSelected = false);
                item.IsSelected = true;
                await RaisePropertyChanged(() => AllowPaymentButtonPickup);
            }
            else
            {
                // IsLoading is switched off in finally, so it resets even when the lookup throws.
                IsLoading = true;

                try
                {
                    // Slot 1 takes the item even if delivery turns out to be unavailable; the
                    // courier flag then stays false because CanDelivery is false.
                    _selectedItems[1] = item;
                    CourierItems.ForEach(it => it.IsSelected = false);

                    var simpleAddress = item.AddressEntity.ToSimpleAddress();
                    // The address is reduced to street, house and city, and the service turns the
                    // city into a region id for the price request. For example, a price of 0 shows
                    // the Free text, sets CanDelivery and selects the item. A price of -1 shows
                    // the No text, clears CanDelivery and leaves no courier item selected.
                    _deliveryPriceValue = await _deliveryService.GetDeliveryPrice(simpleAddress.Street, simpleAddress.House, _deliveryService.GetRegionId(simpleAddress.City));
                    SetCourierDeliveryPrice(_deliveryPriceValue);
                    item.CanDelivery = !(_deliveryPriceValue == -1);

                    if (item.CanDelivery)
                    {
                        item.IsSelected = true;
                    }
                    else
                    {

                        await UserDialogs.Alert(BasketResources.DeliveryUnavailable);
                    }

                }
                catch (Exception ex)
                {
                    // Any failure in the address conversion or the service call lands here. The
                    // flag raise and the loading reset still run in finally.
                    await UserDialogs.Alert(BasketResources.Error);
                }
                finally
                {
                    await RaisePropertyChanged(() => AllowPaymentButtonCourier);
                    IsLoading = false;
                }
            }
        }

        public IMvxCommand _backCommand;
        public IMvxCommand BackCommand
        {
            get
            {
                return _backCommand ?? (_backCommand = new MvxAsyncCommand(OnBackExecute));
            }
        }

        /// <summary>
        /// Closes this screen without returning a result.
        /// </summary>
        private Task OnBackExecute()
        {
            return NavigationService.Close(this);
        }

        MvxSubscriptionToken IResultAwaitingViewModel<string>.ResultAwaitingToken
        {
            get;
            set;
        }

        /// <summary>
        /// Receives the city screen's result but ignores its value and reads the city from
        /// AppSettings.UsersCity instead. The work runs on a background task, and the method
        /// returns true at once.
        /// </summary>
        bool IResultAwaitingViewModel<string>.ResultSet(IResultSettingViewModel<string> sender, string result)
        {
            _ = Task.Run(
                async () =>
                {
                    try
                    {
                        var current = CityString;
                        CityString = AppSettings.UsersCity;
                        // Stored pickup points are dropped only when the city actually changed;
                        // choosing the same city keeps them.
                        if (current != CityString) await ResetPickupItems();

                    }
                    catch (Exception ex)
                    {
                        await UserDialogs.Alert(BasketResources.Error);
                    }
                });
            return true;
        }
        #endregion

        /// <summary>
        /// Opens the city screen, whose string result returns through the string ResultSet. That
        /// handler refreshes CityString and may reset the pickup list.
        /// </summary>
        private async Task OnCityExecute()
        {
            try
            {
                await NavigationService.NavigateSubscribingToResult<CityViewModel, object, string>(this, CameFromCity.CabinetSettings);
            }
            catch (Exception ex)
            {
                await UserDialogs.Alert(BasketResources.Error);
            }
        }
    }
}
