/*
 * Lets the user pick a courier delivery address on a MapKit map. A tap on a map object and a
 * selection request from the view model both end in SelectMapMarker. That method centers the
 * camera, replaces the single placemark and opens the confirmation bottom sheet with the view
 * model's selected item title. A tap first runs ItemSelectedCommand to completion, so that title
 * is current when the sheet opens. Confirming the sheet runs OpenConfirmAddressPageCommand, and
 * dismissing it removes the placemark. MapKit and the map view are started and stopped together
 * with the fragment.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Yandex.Mapkit;
using Com.Yandex.Mapkit.Geometry;
using Com.Yandex.Mapkit.Map;
using Com.Yandex.Mapkit.Mapview;
using Com.Yandex.Runtime.Image;
using Talvotor.Android.Extensions;
using Talvotor.Android.Listeners;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Basket.Delivery;
using MvvmCross.Binding.BindingContext;
using MvvmCross.ViewModels;
using System;
using System.Linq;
using System.Threading.Tasks;
using IGeoObjectTapListener = Com.Yandex.Mapkit.Layers.IGeoObjectTapListener;
using Point = Com.Yandex.Mapkit.Geometry.Point;

namespace Talvotor.Android.Views.Delivery.Address;

public class CourierMapFragment : BaseModalFragment<SelectCourierAddressViewModel>
{
    /// <summary>
    /// Created in OnViewCreated, which is why SelectMapMarker reaches it through a null check.
    /// </summary>
    private CourierConfirmAddressDialog _confirmAddressDialog;

    public CourierMapFragment()
        : base(Resource.Layout.fragment_modal_select_courier_address_map, int.MinValue)
    {

    }

    private MapView _mapView;
    private SearchView _searchView;
    private ImageProvider _imageProvider;
    /// <summary>
    /// At most one placemark is on the map at a time: each selection replaces it, and
    /// DeselectMarker clears it.
    /// </summary>
    private IPlacemarkMapObject _selectedPlacemark;
    /// <summary>
    /// The anchor (0.5, 1) places the bottom-center of the pin image on the point, so the pin's tip
    /// marks the location.
    /// </summary>
    private readonly IconStyle _selectedIconStyle = new IconStyle().SetScale(Java.Lang.Float.ValueOf(1.5f)).SetAnchor(new PointF(0.5f, 1));
    /// <summary>
    /// Kept in a field so the listener object stays referenced for as long as the fragment.
    /// </summary>
    private IGeoObjectTapListener _geoObjectTapListener;

    private MvxInteraction<(double latitude, double longitude)> _selectedItemInteraction = new();
    public MvxInteraction<(double latitude, double longitude)> SelectedItemInteraction
    {
        get => _selectedItemInteraction;
        // Unsubscribes from the old interaction before subscribing to the new one, so a replaced
        // interaction no longer reaches the fragment and the handler is never attached twice. The
        // field starts as a new instance, so the first removal has a non-null target.
        set
        {
            _selectedItemInteraction.Requested -= SelectedItemInteractionOnRequested;
            _selectedItemInteraction = value;
            _selectedItemInteraction.Requested += SelectedItemInteractionOnRequested;
        }
    }

    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        // Confirming the sheet opens the confirm page, and dismissing it clears the marker.
        _confirmAddressDialog = CourierConfirmAddressDialog.Create(RequireContext(), OpenConfirmAddressPage, DeselectMarker);
        InitDetailAddressView();
        InitializeToolbar();
        InitializeMap();

        using var set = this.CreateBindingSet<CourierMapFragment, SelectCourierAddressViewModel>();

        // Assigning the view model's interaction through this binding runs the setter above, which
        // moves the Requested subscription over to it.
        set.Bind(this).For(v => v.SelectedItemInteraction)
            .To(vm => vm.SelectedItemInteraction);
    }

    private void InitDetailAddressView()
    {
        View.FindViewById<ImageButton>(Resource.Id.bottomSheetHandle)
                .Click += (_, _) => ViewModel.ShowConfirmAddressPage = false;
        View.FindViewById<Button>(Resource.Id.confirmAddressBtn)
                .Click += (_, _) => ViewModel.ConfirmAddressCommand.Execute();
    }

    private void InitializeToolbar()
    {
        View.FindViewById<ImageButton>(Resource.Id.toolbar_back_button)
            .Click += (_, _) => ViewModel?.CloseCommand.Execute();
        _searchView = View.FindViewById<SearchView>(Resource.Id.selectAddressSearchView);
        // A null NewText is passed on as an empty string.
        _searchView.QueryTextChange += (_, e) => ViewModel.SearchText = e.NewText ?? string.Empty;
    }

    private void InitializeMap()
    {
        _mapView = View.FindViewById<MapView>(Resource.Id.pickupPointMap);

        _imageProvider = ImageProvider.FromResource(RequireContext(), Resource.Drawable.map_pin);
        _geoObjectTapListener = new GeoObjectTapListener(OnMapClicked);
        // The listener reacts to taps on map geo objects, not on arbitrary empty points.
        _mapView.Map.AddTapListener(_geoObjectTapListener);

        // Starts the camera at a fixed point at zoom 14 before any selection exists.
        _mapView.MapWindow.Map.MoveTo(new Point(51.152684, 71.428578), zoom: 14.0f, animation: 1f, null);

        var zoom_out = View.FindViewById<ImageView>(Resource.Id.zoom_out);
        var zoom_in = View.FindViewById<ImageView>(Resource.Id.zoom_in);
        var location_btn = View.FindViewById<ImageView>(Resource.Id.location_btn);

        zoom_out.Click += ZoomOut;
        zoom_in.Click += ZoomIn;
        location_btn.Click += LocateUser;
    }

    /// <summary>
    /// Keeps the current center and adds one zoom level, for example 14 becomes 15.
    /// </summary>
    private void ZoomIn(object? sender, EventArgs e)
    {
        var cameraPosition = _mapView.MapWindow.Map.CameraPosition;

        var target = new Point(cameraPosition.Target.Latitude, cameraPosition.Target.Longitude);

        _mapView.MapWindow.Map.MoveTo(target, zoom: cameraPosition.Zoom + 1, animation: 1f, null);
    }

    /// <summary>
    /// Same as ZoomIn with one zoom level removed, for example 14 becomes 13.
    /// </summary>
    private void ZoomOut(object? sender, EventArgs e)
    {
        var cameraPosition = _mapView.MapWindow.Map.CameraPosition;
        var target = new Point(cameraPosition.Target.Latitude, cameraPosition.Target.Longitude);

        _mapView.MapWindow.Map.MoveTo(target, zoom: cameraPosition.Zoom - 1, animation: 1f, null);
    }

    private void LocateUser(object? sender, EventArgs e) => ViewModel?.LocateUserCommand.Execute();

    /// <summary>
    /// Selection requested by the view model takes the same marker path as a tap but does not run
    /// ItemSelectedCommand.
    /// </summary>
    private void SelectedItemInteractionOnRequested(object? sender, MvvmCross.Base.MvxValueEventArgs<(double latitude, double longitude)> e)
    {
        var point = new Point(e.Value.latitude, e.Value.longitude);
        SelectMapMarker(point);
    }

    private bool OnMapClicked(
        Com.Yandex.Mapkit.Layers.IGeoObjectTapEvent tapEvent)
    {
        // Uses only the first geometry's Point, so an object whose first geometry is not a point
        // gives null.
        var geoObjectPoint = tapEvent.GeoObject.Geometry?.FirstOrDefault()?.Point;
        if (geoObjectPoint is null)
        {
            // Reports the tap as unhandled when there is no point to select.
            return false;
        }

        // Blocks until the command finishes, so SelectedMapItem is set before SelectMapMarker
        // reads its title. The coordinates are passed as a two-element array in the order
        // latitude, longitude.
        Task.Run(async () =>
        {
            await ViewModel.ItemSelectedCommand.ExecuteAsync(new[] { geoObjectPoint.Latitude, geoObjectPoint.Longitude });
        }).Wait();

        SelectMapMarker(geoObjectPoint);
        // Marks the tapped geo object as selected on the map. DeselectMarker clears this selection
        // with DeselectGeoObject.
        tapEvent.Selected = true;
        return true;
    }

    private void SelectMapMarker(Point point)
    {
        // Zooms in to 18, closer than the initial zoom of 14, so the chosen spot is shown in
        // detail.
        _mapView.Map.MoveTo(point, zoom: 18.0f, animation: 1f, null);
        _selectedPlacemark?.RemoveFromMap();
        _selectedPlacemark = _mapView.Map.MapObjects.AddPlacemark(point, _imageProvider, _selectedIconStyle);
        // An empty title is shown when the view model has no selected item.
        _confirmAddressDialog?.Show(ViewModel?.SelectedMapItem?.Title ?? string.Empty);
    }

    private void OpenConfirmAddressPage() => ViewModel.OpenConfirmAddressPageCommand.Execute();

    /// <summary>
    /// Runs when the sheet is dismissed. The null checks let it run even after the map view is
    /// gone.
    /// </summary>
    private void DeselectMarker()
    {
        _mapView?.Map?.DeselectGeoObject();
        _selectedPlacemark?.RemoveFromMap();
        _selectedPlacemark = null;
    }

    public override void OnStart()
    {
        base.OnStart();
        // MapKit is started before the view; OnStop reverses that order.
        MapKitFactory.Instance?.OnStart();
        _mapView?.OnStart();
    }

    public override void OnStop()
    {
        _mapView?.OnStop();
        MapKitFactory.Instance?.OnStop();
        base.OnStop();
    }

    public override void OnResume()
    {
        base.OnResume();
    }
}
