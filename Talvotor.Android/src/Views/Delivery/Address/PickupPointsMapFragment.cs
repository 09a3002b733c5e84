/*
 * Shows pickup points either on a MapKit map or as a list, and switches between the two through
 * the view model's PageSelected flag. When Items is bound, the fragment adds one placemark per
 * item and stores that item's street, schedule and related fields as the placemark's UserData. It
 * then attaches a single tap listener and centers the camera on the midpoint of the points'
 * bounding box. Tapping a placemark enlarges it, restores the previously tapped one and opens a
 * confirmation sheet. Confirming marks the matching list item as selected and sets PageSelected to
 * false, which the MapVisible binding turns into the list view. UserPosition recenters the camera,
 * and MapKit follows the fragment's start and stop.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Com.Yandex.Mapkit;
using Com.Yandex.Mapkit.Geometry;
using Com.Yandex.Mapkit.Map;
using Com.Yandex.Mapkit.Mapview;
using Com.Yandex.Runtime.Image;
using Geocoding;
using Talvotor.Android.Extensions;
using Talvotor.Android.Listeners;
using Talvotor.Android.Models;
using Talvotor.Core.Model;
using Talvotor.Core.Localization.Basket;
using Talvotor.Core.ViewModels.Basket.Delivery;
using Talvotor.Core.ViewModels.Basket.Delivery.Address.Items;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.ViewModels;
using System;
using System.Linq;
using static Android.Views.GestureDetector;
using Point = Com.Yandex.Mapkit.Geometry.Point;

namespace Talvotor.Android.Views.Delivery.Address
{
    public class PickupPointsMapFragment : PickUpBaseAddressSelectionFragment<SelectPickupAddressViewModel>
    {
        public bool MapVisible
        {
            get => _mapVisible;
            // Shows either the map or the list together with the next button.
            set
            {
                _mapVisible = value;
                _mapContainer.SetSafelyVisibility(value ? ViewStates.Visible : ViewStates.Gone);
                _recyclerView.SetSafelyVisibility(value ? ViewStates.Gone : ViewStates.Visible);
                _nextButton.SetSafelyVisibility(value ? ViewStates.Gone : ViewStates.Visible);
            }
        }

        private PickupConfirmAddressDialog _confirmAddressDialog;
        private MapView _mapView;
        private View _mapContainer;
        /// <summary>
        /// The default size for every pickup placemark, anchored at the bottom-center like the
        /// selected style.
        /// </summary>
        private readonly IconStyle _defaultIconStyle = new IconStyle().SetScale(Java.Lang.Float.ValueOf(1.5f)).SetAnchor(new PointF(0.5f, 1));
        /// <summary>
        /// The selected placemark is drawn at scale 2 against the default 1.5, so the tapped point
        /// stands out.
        /// </summary>
        private readonly IconStyle _selectedIconStyle = new IconStyle().SetScale(Java.Lang.Float.ValueOf(2f)).SetAnchor(new PointF(0.5f, 1));
        /// <summary>
        /// One listener is shared by every placemark in the map objects collection.
        /// </summary>
        private IMapObjectTapListener _placemarkTapListener;
        private IPlacemarkMapObject _selectedPlacemark;

        /// <summary>
        /// Starts as true, matching the MapVisible = true set at the end of InitializeMap.
        /// </summary>
        private bool _mapVisible = true;
        private MvxRecyclerView _recyclerView;
        private Button _nextButton;

        /// <summary>
        /// Each access creates a new provider from the same pin drawable.
        /// </summary>
        private ImageProvider imageProvider => ImageProvider.FromResource(RequireContext(), Resource.Drawable.map_pin);

        public MvxObservableCollection<PickupAddressItemVM> Items
        {
            set
            {
                // A null or empty collection does nothing. This also protects GetCenterPoint,
                // whose Min and Max would throw on an empty sequence.
                if (!value.IsNullOrEmpty())
                {
                    foreach (PickupAddressItemVM item in value)
                    {
                        var pickupPoint = item.PickupPointItem;

                        // The tap handler and SelectPickUpAdrress read the street and schedule
                        // back from this object through the placemark's UserData.
                        var mapObjectData = new PickupPointItemJava
                        {
                            DeliveryService = item.PickupPointItem.DeliveryService,
                            Schedule = item.PickupPointItem.Schedule,
                            IsTastamat = item.PickupPointItem.IsTastamat,
                            StreetAndBuilding = item.PickupPointItem.StreetAndBuilding
                        };

                        var newPlacemark = _mapView.Map.MapObjects.AddPlacemark(new Point(pickupPoint.Latitude, pickupPoint.Longitude), imageProvider, _defaultIconStyle);
                        newPlacemark.UserData = mapObjectData;
                    }
                    _mapView.Map.MapObjects.AddTapListener(_placemarkTapListener);
                    // Centers on the bounding-box midpoint at zoom 11, wide enough to show several
                    // points.
                    _mapView.MapWindow.Map.MoveTo(GetCenterPoint(value), zoom: 11.0f, animation: 1f);
                }
            }
        }

        protected override string DeliveryTypeText => BasketResources.PriceOfCourierDelivery;

        public Talvotor.Core.Model.PointModel UserPosition
        {
            set
            {
                // A null position is ignored. Otherwise the camera moves to the user at zoom 15.
                if(value != null)
                {
                    var point = new Point(value.Latitude, value.Longitude);
                    _mapView.Map.MoveTo(point, zoom: 15.0f, animation: 1f);
                }
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Only a confirm callback is given, so dismissing the sheet leaves the enlarged
            // placemark as it is.
            _confirmAddressDialog = PickupConfirmAddressDialog.Create(RequireContext(), SelectPickUpAdrress, null);
            InitializeMap();
        }

        private void InitializeMap()
        {
            _nextButton = View.FindViewById<Button>(Resource.Id.proceedToDeliveryComponent);
            var addressRecyclerView = View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.deliveryAddressRecyclerView);
            var itemDecor = new DividerItemDecoration(RequireContext(), DividerItemDecoration.Vertical);
            addressRecyclerView.AddItemDecoration(itemDecor);


            _recyclerView = View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.deliveryAddressRecyclerView);

            _mapView = View.FindViewById<MapView>(Resource.Id.pickupPointMap);
            _mapContainer = View.FindViewById<View>(Resource.Id.pickupPointMapContainer);

            var zoom_out = View.FindViewById<ImageView>(Resource.Id.zoom_out);
            var zoom_in = View.FindViewById<ImageView>(Resource.Id.zoom_in);
            var location_btn = View.FindViewById<ImageView>(Resource.Id.location_btn);

            zoom_out.Click += ZoomOut;
            zoom_in.Click += ZoomIn;
            location_btn.Click += LocateUser;

            // The cast holds because only placemarks are added to this collection. The handler
            // returns the previous placemark to the default style, enlarges the tapped one and
            // centers on it at zoom 14. It then keeps the tapped placemark for
            // SelectPickUpAdrress.
            _placemarkTapListener = new MapObjectTapListener((mapObject, point) =>
            {
                var selectedPlacemark = (IPlacemarkMapObject)mapObject;

                if (_selectedPlacemark != null)
                {
                    _selectedPlacemark.SetIconStyle(_defaultIconStyle);
                }
                selectedPlacemark.SetIconStyle(_selectedIconStyle);
                _mapView.Map.MoveTo(point, zoom: 14.0f, animation: 1f);

                _selectedPlacemark = selectedPlacemark;

                var data = _selectedPlacemark.UserData as PickupPointItemJava;

                // The time line is left empty, and only the street and schedule are shown.
                _confirmAddressDialog.Show(data.StreetAndBuilding, data.Schedule, "");

                return true;
            });

            // Sets the initial layout to the map.
            MapVisible = true;
        }

        /// <summary>
        /// Keeps the current center and adds one zoom level, for example 11 becomes 12.
        /// </summary>
        private void ZoomIn(object? sender, EventArgs e)
        {
            var cameraPosition = _mapView.MapWindow.Map.CameraPosition;

            var target = new Point(cameraPosition.Target.Latitude, cameraPosition.Target.Longitude);

            _mapView.MapWindow.Map.MoveTo(target, zoom: cameraPosition.Zoom + 1, animation: 1f, null);
        }

        /// <summary>
        /// Keeps the current center and removes one zoom level, for example 11 becomes 10.
        /// </summary>
        private void ZoomOut(object? sender, EventArgs e)
        {
            var cameraPosition = _mapView.MapWindow.Map.CameraPosition;
            var target = new Point(cameraPosition.Target.Latitude, cameraPosition.Target.Longitude);

            _mapView.MapWindow.Map.MoveTo(target, zoom: cameraPosition.Zoom - 1, animation: 1f);
        }

        private void LocateUser(object? sender, EventArgs e) => (ViewModel as SelectPickupAddressViewModel)?.LocateUserCommand.Execute();
        
        /// <summary>
        /// Marks the first list item whose StreetAndBuilding matches the tapped placemark, so when
        /// two items share a street only the first is selected. It then sets PageSelected to false,
        /// which switches to the list.
        /// </summary>
        private void SelectPickUpAdrress()
        {
            var vm = ViewModel as SelectPickupAddressViewModel;
            var data = _selectedPlacemark.UserData as PickupPointItemJava;

            vm.Items.FirstOrDefault(x => x.StreetAndBuilding == data.StreetAndBuilding).IsSelected = true;

            vm.PageSelected = false;
        }

        public override void OnStart()
        {
            base.OnStart();
            // MapKit is started before the view; OnStop reverses that order.
            MapKitFactory.Instance.OnStart();
            _mapView.OnStart();
        }

        public override void OnStop()
        {
            _mapView.OnStop();
            MapKitFactory.Instance.OnStop();
            base.OnStop();
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// The string target names must match the public setters Items, MapVisible and
        /// UserPosition.
        /// </summary>
        protected override void BindControls(MvxFluentBindingDescriptionSet<PickUpBaseAddressSelectionFragment<SelectPickupAddressViewModel>, SelectPickupAddressViewModel> set)
        {
            base.BindControls(set);

            set.Bind(this).For("Items").To(vm => vm.Items);
            set.Bind(this).For("MapVisible").To(vm => vm.PageSelected);
            set.Bind(this).For("UserPosition").To(vm => vm.UserPosition);
        }

        /// <summary>
        /// Returns the midpoint of the bounding box, not the average of the points. For example,
        /// latitudes 51.0 and 51.2 give 51.1, and longitudes 71.3 and 71.5 give 71.4. Each point is
        /// also written to the console.
        /// </summary>
        private Point GetCenterPoint(MvvmCross.ViewModels.MvxObservableCollection<PickupAddressItemVM> points)
        {
            foreach(var p in points)
            {
                Console.WriteLine($" {p.PickupPointItem.Title} {p.PickupPointItem.Latitude} {p.PickupPointItem.Longitude}");
            }
            var minLatitude = points.Min(p => p.PickupPointItem.Latitude);
            var maxLatitude = points.Max(p => p.PickupPointItem.Latitude);

            var minLongitude = points.Min(p => p.PickupPointItem.Longitude);
            var maxLongitude = points.Max(p => p.PickupPointItem.Longitude);

            double centerLatitude = (maxLatitude + minLatitude) / 2;
            double centerLongitude = (maxLongitude + minLongitude) / 2;

            return new Point(centerLatitude, centerLongitude);
        }
    }
}
