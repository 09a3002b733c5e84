/*
 * Loads pickup points for the user's city through the delivery service and returns one of them to
 * the caller inside an AddressEntityBundle. Prepare stores the incoming bundle, and Initialize
 * then fills Items, leaving out points flagged IsTastamat. There are two ways to choose. Tapping a
 * map pin sets SelectedItem and SelectedAddress, and SaveAddressCommand returns that address.
 * Selecting a list row marks it IsSelected, and ConfirmSelectAddressCommand returns that row's
 * point. Closing returns a bundle with no address.
 */
using Talvotor.API.Models.Entity.Basket;
using Talvotor.Core.Extensions;
using Talvotor.Core.Localization;
using Talvotor.Core.Localization.Basket;
using Talvotor.Core.Model;
using Talvotor.Core.Model.Navigation.Address;
using Talvotor.Core.Services.Basket;
using Talvotor.Core.Services.UserDialogs;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Base.ResultSetting;
using Talvotor.Core.ViewModels.Basket.Delivery.Address.Items;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices.Sensors;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Basket.Delivery;

/// <summary>
/// Lists pickup points for the user's city and returns the chosen one, keeping the delivery
/// settings of the incoming bundle.
/// </summary>
public class SelectPickupAddressViewModel : BaseViewModel<AddressEntityBundle>, IResultSettingViewModel<AddressEntityBundle>
{
    /// <summary>
    /// Supplies the pickup points; it is set once in the constructor and used only by LoadData.
    /// </summary>
    private IDeliveryVMService _deliveryService;
    
    public class PickUpPoint
    {
        public string Address { get; set; }
        public string DayAvailable { get; set; }
        public string TimeAvailable { get; set; }
    }
    
    private MvxObservableCollection<PickupAddressItemVM> _items;
    private PickupPointItem _selectedItem;
    private PointModel _userPosition;
    private AddressEntity _selectedAddress;

    /// <summary>
    /// Holds the bundle given to Prepare. Saving and confirming both read it, so Prepare must run
    /// before either command.
    /// </summary>
    private AddressEntityBundle _addressEntityParameter;

    /// <summary>
    /// Both marker values are null while no pin is selected, so ShowMarkerInfo is then false.
    /// </summary>
    public string MarkerAddress => SelectedItem?.StreetAndBuilding;
    public string MarkerSchedule => SelectedItem?.Schedule;

    /// <summary>
    /// True only when the selected pin has a non-empty street and building; a pin with an empty
    /// street hides the marker info even though it is selected.
    /// </summary>
    public bool ShowMarkerInfo => !MarkerAddress.IsNullOrEmpty();

    public bool _pageSelected = true;

    public bool PageSelected
    {
        get => _pageSelected;
        set => SetProperty(ref _pageSelected, value);
    }

    public MvxObservableCollection<PickupAddressItemVM> Items
    {
        get { return _items; }
        set { SetProperty(ref _items, value); }
    }

    public PickupPointItem SelectedItem
    {
        get => _selectedItem;
        set
        {
            // The marker properties are derived from SelectedItem, so the view is told to refresh
            // them even when SetProperty sees no change.
            SetProperty(ref _selectedItem, value);
            RaisePropertyChanged(nameof(MarkerAddress));
            RaisePropertyChanged(nameof(MarkerSchedule));
            RaisePropertyChanged(nameof(ShowMarkerInfo));
        }
    }

    public PointModel UserPosition
    {
        get => _userPosition;
        set => SetProperty(ref _userPosition, value);
    }

    public AddressEntity SelectedAddress
    {
        get => _selectedAddress;
        set => SetProperty(ref _selectedAddress, value);
    }

    private MvxObservableCollection<MapMarkerItem> _searchItems = new MvxObservableCollection<MapMarkerItem>();
    
    public virtual MvxObservableCollection<MapMarkerItem> SearchItems
    {
        get { return _searchItems; }
        set { SetProperty(ref _searchItems, value); }
    }

    public SelectPickupAddressViewModel(IDeliveryVMService deliveryService)
    {
        Title = BasketResources.Delivery;
        // Starts as an empty collection so the list has something to bind to before LoadData
        // replaces it with a new instance.
        Items = new ();
        _deliveryService = deliveryService;
    }

    public IMvxCommand _closeCommand;
    /// <summary>
    /// Each command is created on first read and cached in its backing field, so later reads return
    /// the same instance.
    /// </summary>
    public IMvxCommand CloseCommand => _closeCommand ??= new MvxAsyncCommand(OnCloseExecute);

    public IMvxCommand _locateUserCommand;
    public IMvxCommand LocateUserCommand => _locateUserCommand ??= new MvxAsyncCommand(OnLocateAsync);

    public IMvxCommand _mapPinTappedCommand;
    public IMvxCommand MapPinTappedCommand => _mapPinTappedCommand ??= new MvxAsyncCommand<PickupPointItem>(OnPinTapped);

    private IMvxCommand _listItemSelectedCommand;
    public IMvxCommand ListItemSelectedCommand => _listItemSelectedCommand ??= new MvxCommand<PickupAddressItemVM>(SearchItemSelected);

    public IMvxCommand _saveAddressCommand;
    public IMvxCommand SaveAddressCommand => _saveAddressCommand ??= new MvxAsyncCommand(OnSaveAddress);

    private IMvxCommand _confirmSelectAddressCommand;
    public IMvxCommand ConfirmSelectAddressCommand => _confirmSelectAddressCommand ??= new MvxAsyncCommand(OnConfirmSelectAddress);

    public override void Prepare(AddressEntityBundle parameter)
    {
        _addressEntityParameter = parameter;
        // SelectedAddress starts as the incoming address, so saving before any pin is tapped
        // returns that address unchanged.
        SelectedAddress = parameter.AddressEntity;
    }

    public async override Task Initialize()
    {
        // LoadData shows its own alerts on failure, so Initialize completes normally even when the
        // request fails.
        await LoadData();
    }

    private async Task OnCloseExecute()
    {
        // Unlike the save paths, this bundle carries none of the incoming delivery fields.
        await NavigationService.CloseSettingResult(this, new AddressEntityBundle
        {
            AddressEntity = null
        });
    }

    private async Task OnLocateAsync()
    {
        // After the permission prompt, the location is read whatever the user answered. Any
        // failure of that read is handled in the continuation below.
        PermissionStatus status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

        if (status != PermissionStatus.Granted)
        {
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
            });
        }
        
        // A faulted location task leaves UserPosition unchanged.
        await Geolocation.GetLocationAsync().ContinueWith(location =>
        {
            // The continuation receives the task rather than the location. Its status is checked
            // first because reading Result on a faulted task would throw.
            if (location != null && location.Status != TaskStatus.Faulted && location.Result != null)
            {
                UserPosition = new PointModel
                {
                    Latitude = location.Result.Latitude,
                    Longitude = location.Result.Longitude,
                };
            }
        });
    }

    private async Task LoadData()
    {
        try
        {
            // Points where IsTastamat is set are left out; an empty list shows an alert and a
            // failed request shows a no-connection alert.
            Items = new MvxObservableCollection<PickupAddressItemVM>((await _deliveryService.GetPickpoints(AppSettings.UsersCity)).Where(r => !r.IsTastamat).Select(r => new PickupAddressItemVM(r)));
            if (Items.IsNullOrEmpty())
            {
                await UserDialogs.Alert(BasketResources.PickupPointsUnavailable);
            }
        }
        catch (Exception ex)
        {
            await UserDialogs.Alert(CommonResources.NoConnection);
        }
    }

    private void SearchItemSelected(PickupAddressItemVM item)
    {
        // Keeps at most one item selected, which OnConfirmSelectAddress depends on.
        foreach (var pickupAddressItem in Items)
        {
            pickupAddressItem.IsSelected = false;
        }
        
        // Example: selecting row B after row A clears A, leaving only B with IsSelected set.
        item.IsSelected = true;
    }

    private async Task OnPinTapped(PickupPointItem pickupPointItem)
    {
        // Tapping with a null pin clears the marker info but keeps the previous SelectedAddress,
        // so saving still returns the last pin or the incoming address.
        SelectedItem = pickupPointItem;

        if (SelectedItem != null)
        {
            SelectedAddress = SelectedItem;
        }
    }

    /// <summary>
    /// Returns the pin chosen on the map, while OnConfirmSelectAddress returns the item chosen in
    /// the list.
    /// </summary>
    private async Task OnSaveAddress()
    {
        // The delivery fields are copied from the incoming bundle so the caller can put the result
        // back in the same place, for example through OriginalEntityIndex.
        await NavigationService.CloseSettingResult(this,
            new AddressEntityBundle()
            {
                DeliveryAddressItem = _addressEntityParameter.DeliveryAddressItem,
                OriginalEntityIndex = _addressEntityParameter.OriginalEntityIndex,
                AddressEntity = SelectedAddress,
                DeliveryType = _addressEntityParameter.DeliveryType,
                DeliveryEntityMode = _addressEntityParameter.DeliveryEntityMode
            });
    }

    private async Task OnConfirmSelectAddress()
    {
        // Nothing happens until a list item is selected.
        PickupAddressItemVM selectedAddressItem = Items.Where(i => i.IsSelected).FirstOrDefault();

        if (selectedAddressItem == null)
        {
            return;
        }
        
        // The row's PickupPointItem is returned as the AddressEntity, while the other fields come
        // from the incoming bundle as in OnSaveAddress.
        await NavigationService.CloseSettingResult(this,
            new AddressEntityBundle()
            {
                DeliveryAddressItem = _addressEntityParameter.DeliveryAddressItem,
                OriginalEntityIndex = _addressEntityParameter.OriginalEntityIndex,
                AddressEntity = selectedAddressItem.PickupPointItem,
                DeliveryType = _addressEntityParameter.DeliveryType,
                DeliveryEntityMode = _addressEntityParameter.DeliveryEntityMode
            });
    }
}
