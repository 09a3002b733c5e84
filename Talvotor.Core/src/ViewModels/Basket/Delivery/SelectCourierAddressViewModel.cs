/*
 * Lets the user choose a courier delivery address by typing a search, by supplying map coordinates
 * or by using the device location, then returns it to the caller in an AddressEntityBundle. Typing
 * into SearchText triggers OnSearchExecute, which debounces and runs SearchAsync in the background
 * to fill SearchItems through Yandex geocoding. Picking a result sets SelectedMapItem and raises
 * SelectedItemInteraction. Coordinates passed to ItemSelectedCommand, including the device
 * location, are reverse-geocoded into SelectedMapItem. ShowConfirmAddressPage switches between the
 * map step and a confirmation step; ConfirmAddressCommand closes with the chosen address, while
 * CloseCommand steps back or closes with an empty result.
 */
using System.Diagnostics;
using Geocoding;
using Geocoding.Yandex;
using Talvotor.Core.Extensions;
using Talvotor.Core.Model.Navigation.Address;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Base.ResultSetting;
using Talvotor.Core.ViewModels.Basket.Delivery.Address.Items;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices.Sensors;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Basket.Delivery;

public class SelectCourierAddressViewModel : BaseViewModel<AddressEntityBundle>, IResultSettingViewModel<AddressEntityBundle>
{
    /// <summary>
    /// Milliseconds used both as the debounce window in OnSearchExecute and as the wait before each
    /// geocoding request in SearchAsync.
    /// </summary>
    private const int SearchDelay = 512;
    /// <summary>
    /// Started at construction and never reset; its elapsed time stamps each search call so the gap
    /// from the previous call can be measured.
    /// </summary>
    private readonly Stopwatch _stopwatch = Stopwatch.StartNew();
    private readonly YandexGeocoder _geocoder = new("YOUR_YANDEX_GEOCODER_API_KEY");
    /// <summary>
    /// Shared by every search started since the last cancellation; it is cancelled, disposed and
    /// replaced whenever pending searches should be dropped.
    /// </summary>
    private CancellationTokenSource _searchCTS = new();

    private string _searchText = string.Empty;

    private long _lastQueryTime;
    private AddressEntityBundle _addressEntityBundle;
    private MvxObservableCollection<MapMarkerItem> _searchItems = new MvxObservableCollection<MapMarkerItem>();
    private AddressEntity _oldAddressEntity;
    private MapMarkerItem _selectedMapItem;
    private bool _showSearchItems;
    private bool _showConfirmAddressPage;

    public AddressEntity OldAddressEntity
    {
        get => _oldAddressEntity;
        set => SetProperty(ref _oldAddressEntity, value);
    }

    public MapMarkerItem SelectedMapItem
    {
        get => _selectedMapItem;
        set => SetProperty(ref _selectedMapItem, value);
    }

    public bool ShowSearchItems
    {
        get => _showSearchItems;
        set => SetProperty(ref _showSearchItems, value);
    }

    public bool ShowConfirmAddressPage
    {
        get => _showConfirmAddressPage;
        set => SetProperty(ref _showConfirmAddressPage, value);
    }

    public IMvxCommand SearchCommand { get; init; }
    public IMvxCommand SearchItemSelectedCommand { get; init; }
    public IMvxAsyncCommand<double[]> ItemSelectedCommand { get; init; }
    public IMvxCommand OpenConfirmAddressPageCommand { get; init; }
    public IMvxCommand ConfirmAddressCommand { get; init; }
    public IMvxCommand CloseCommand { get; init; }
    public IMvxCommand LocateUserCommand { get; init; }
    
    public string SearchText
    {
        get => _searchText;
        set
        {
            // SetProperty returns true only when the text actually changed, so re-setting the same
            // text neither restarts a search nor toggles the result list.
            if (SetProperty(ref _searchText, value))
            {
                SearchCommand.Execute();
                ShowSearchItems = !SearchText.IsNullOrEmpty();
            }
        }
    }

    public virtual MvxObservableCollection<MapMarkerItem> SearchItems
    {
        get { return _searchItems; }
        set { SetProperty(ref _searchItems, value); }
    }
    /// <summary>
    /// Carries the latitude and longitude of a point picked from search results or the device
    /// location to its subscribers.
    /// </summary>
    public MvxInteraction<(double Latitude, double Longitude)> SelectedItemInteraction { get; init; }

    public SelectCourierAddressViewModel()
    {
        SearchCommand = new MvxCommand(OnSearchExecute);
        SearchItemSelectedCommand = new MvxCommand<MapMarkerItem>(SearchItemSelectedCommandExecute);
        ItemSelectedCommand = new MvxAsyncCommand<double[]>(ItemSelectedCommandExecute);
        OpenConfirmAddressPageCommand = new MvxCommand(OpenConfirmAddressPageCommandExecute);
        ConfirmAddressCommand = new MvxAsyncCommand(ConfirmAddressCommandExecute);
        CloseCommand = new MvxAsyncCommand(OnCloseExecute);
        LocateUserCommand = new MvxAsyncCommand(OnLocateAsyncRequest);
        SelectedItemInteraction = new MvxInteraction<(double Latitude, double Longitude)>();
        // Created up front so Prepare can copy the previous address fields into it without a null
        // check.
        SelectedMapItem = new MapMarkerItem();
    }

    public override void Prepare(AddressEntityBundle parameter)
    {
        _addressEntityBundle = parameter;
        OldAddressEntity = parameter.DeliveryAddressItem?.AddressEntity;

        // Comparing with false covers both a null OldAddressEntity and an empty street; either way
        // the user starts on the map step. Title and coordinates are not copied, so Latitude and
        // Longitude stay 0 until a new point is chosen.
        if (OldAddressEntity?.StreetAndBuilding.IsNullOrEmpty() == false)
        {
            SelectedMapItem.City = OldAddressEntity.City;
            SelectedMapItem.StreetAndBuilding = OldAddressEntity.StreetAndBuilding;
            SelectedMapItem.Flat = OldAddressEntity.Flat;
            SelectedMapItem.Floor = OldAddressEntity.Floor;
            SelectedMapItem.Enter = OldAddressEntity.Enter;
            ShowConfirmAddressPage = true;
        }
        else
        {
            ShowConfirmAddressPage = false;
        }
    }

    private async Task ConfirmAddressCommandExecute()
    {
        // Without the bundle from Prepare there is nothing to write the result into, so the
        // command does nothing.
        if (_addressEntityBundle == null)
        {
            return;
        }

        // SelectedMapItem is a MapMarkerItem, so the caller receives the coordinates along with
        // the address fields.
        _addressEntityBundle.AddressEntity = SelectedMapItem;
        await NavigationService.CloseSettingResult(this, _addressEntityBundle);
    }

    private void OpenConfirmAddressPageCommandExecute()
    {
        ShowConfirmAddressPage = true;
    }

    private async Task OnCloseExecute()
    {
        // Acts as a back step: from the confirmation step it returns to the map instead of leaving
        // the screen.
        if (ShowConfirmAddressPage)
        {
            ShowConfirmAddressPage = false;
            return;
        }
        
        // Returns a new bundle whose DeliveryAddressItem is null, not the bundle received in
        // Prepare.
        await NavigationService.CloseSettingResult(this, new AddressEntityBundle
        {
            DeliveryAddressItem = null
        });
    }

    private void SearchItemSelectedCommandExecute(MapMarkerItem item)
    {
        if (item == null)
        {
            return;
        }

        // Search results already carry coordinates and an address, so no reverse geocoding is
        // needed here, unlike in ItemSelectedCommandExecute.
        SelectedMapItem = item;

        SelectedItemInteraction.Raise((item.Latitude, item.Longitude));

        ShowSearchItems = false;
    }

    /// <summary>
    /// The array must hold at least two values, latitude first and longitude second.
    /// </summary>
    private async Task ItemSelectedCommandExecute(double[] obj)
    {
        if (obj == null)
        {
            return;
        }

        IsLoading = true;

        var address = await CoordinatesToAddress(obj[0], obj[1]);

        // When geocoding fails or finds nothing, the marker keeps the coordinates but gets an
        // empty street, city and title.
        SelectedMapItem = new MapMarkerItem
        {
            Latitude = obj[0],
            Longitude = obj[1],
            StreetAndBuilding = address.Address,
            City = address.City,
            Title = address.Address
        };

        IsLoading = false;
    }

    private async Task<(string Address, string City)> CoordinatesToAddress(double latitude, double longitude)
    {
        // Only the first match is used, so the request is capped at one result; the finally block
        // restores null so later GeocodeAsync calls on this shared geocoder in SearchAsync are not
        // capped as well.
        _geocoder.Results = 1;

        try
        {
            YandexAddress yaAddress = (await _geocoder.ReverseGeocodeAsync(latitude, longitude)).ToArray().FirstOrDefault();

            if (yaAddress is null)
            {
                return (string.Empty, string.Empty);
            }
            
            return (yaAddress.FormattedAddress, yaAddress.City);
        }
        catch (Exception)
        {
            // Any exception yields the same empty result as finding no match.
            return (string.Empty, string.Empty);
        }
        finally
        {
            _geocoder.Results = null;
        }
    }
    
    private void OnSearchExecute()
    {
        // Clearing the text cancels any search in flight so its results cannot refill the list,
        // then empties the list and stops the loading indicator.
        if (string.IsNullOrEmpty(SearchText))
        {
           _searchCTS.Cancel();
           _searchCTS.Dispose();
           _searchCTS = new CancellationTokenSource();
           SearchItems.Clear();
           IsLoading = false;
           
           return;
        }

        // Calls closer together than SearchDelay count as one burst of typing. With the last call
        // at 1000 ms and this one at 1300 ms, 300 < 512, so the pending search is cancelled. At
        // 1600 ms the gap is 600, so the earlier search keeps its token and runs on.
        bool newLogicQuery = _stopwatch.ElapsedMilliseconds - _lastQueryTime < SearchDelay;
        
        if (newLogicQuery)
        {
            _searchCTS.Cancel();
            _searchCTS.Dispose();
            _searchCTS = new CancellationTokenSource();
        }

        _lastQueryTime = _stopwatch.ElapsedMilliseconds;

        // Runs on the thread pool so the SearchText setter returns at once; passing the token also
        // keeps the task from starting if it is cancelled before it is scheduled.
        Task.Run(() => SearchAsync(_searchCTS.Token), _searchCTS.Token);
    }

    private async Task SearchAsync(CancellationToken token)
    {
        IsLoading = true;

        if (token.IsCancellationRequested) return;
        
        // The wait gives a following keystroke time to cancel this search before any request is
        // sent; a cancellation during the wait makes Task.Delay throw, which ends the task.
        await Task.Delay(SearchDelay, token);

        if (token.IsCancellationRequested) return;

        IEnumerable<YandexAddress> result;
        try
        {
            result = await _geocoder.GeocodeAsync(SearchText, token);
        }
        catch (Exception)
        {
            // A failure caused by cancellation leaves IsLoading alone, because a newer search may
            // already be showing it.
            if (!token.IsCancellationRequested)
            {
                IsLoading = false;
            }

            return;
        }

        if (token.IsCancellationRequested) return;
        
        // Если не обернуть как указано ниже - то получим крашы, связанный с работой в фоновых потоках (вся хуйня писаться в фоновых потоках)
        await InvokeOnMainThreadAsync(() =>
        {
            // Checked again on the main thread, since cancellation can arrive between the
            // background check and this callback.
            if (token.IsCancellationRequested) return;
            
            // New results replace the list rather than being appended to it.
            SearchItems.Clear();
            foreach (var address in result)
            {
                SearchItems.Add(new MapMarkerItem
                {
                    Latitude = address.Coordinates.Latitude,
                    Longitude = address.Coordinates.Longitude,
                    City = address.City,
                    Title = address.FormattedAddress,
                    StreetAndBuilding = address.FormattedAddress
                });
            }
        });

        IsLoading = false;
    }
    
    private async Task OnLocateAsyncRequest()
    {
        // Only checks the permission; the prompt is shown only if it has not been granted yet.
        PermissionStatus status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

        if (status == PermissionStatus.Granted)
        {
            await OnLocateAsync();
        }
        else
        {
            // The permission prompt is requested on the main thread, where MAUI needs it to be
            // shown; if the user denies it, the command ends without locating.
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                status = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
                
                if (status == PermissionStatus.Granted)
                {
                    await OnLocateAsync();
                }
            });
        }
    }
    
    private async Task OnLocateAsync()
    {
        Microsoft.Maui.Devices.Sensors.Location location;
        try
        {
            // Any exception from the location call ends the command without changing the
            // selection.
            location = await Geolocation.GetLocationAsync();
        }
        catch (Exception)
        {
            return;
        }

        if (location != null)
        {
            // Reverse geocoding runs first so SelectedMapItem holds the address before the
            // interaction moves the map to the point.
            await ItemSelectedCommand.ExecuteAsync(new []
                { location.Latitude, location.Longitude});
            
            SelectedItemInteraction.Raise((location.Latitude, location.Longitude));
        }
    }
}
