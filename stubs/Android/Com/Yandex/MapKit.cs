// Stand-in for the Yandex MapKit binding: a map keeps its camera position and placemarks; nothing is drawn, and nothing taps a map here, so its tap listeners are not kept.
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Com.Yandex.Mapkit.Geometry;
using Com.Yandex.Mapkit.Layers;
using Com.Yandex.Runtime.Image;

namespace Com.Yandex.Mapkit
{
    /// <summary>
    /// MapKitFactory hands out a single MapKit once an API key has been set. A MapView owns a Map
    /// whose camera position, placemark collection and icon styles are plain stored values, changed
    /// only by the calls made on them.
    /// </summary>
    public sealed class MapKit : Java.Lang.Object
    {
        public bool IsStarted { get; private set; }

        public void OnStart() => IsStarted = true;

        public void OnStop() => IsStarted = false;
    }

    public static class MapKitFactory
    {
        static string? _apiKey;

        public static MapKit? Instance { get; private set; }

        public static void SetApiKey(string apiKey) => _apiKey = apiKey;

        public static void Initialize(Context context)
        {
            if (_apiKey == null)
                throw new Java.Lang.IllegalStateException("MapKitFactory.setApiKey() must be called before MapKitFactory.initialize()");
            Instance ??= new MapKit();
        }
    }

    public sealed class Animation : Java.Lang.Object
    {
        public Animation(Type type, float duration)
        {
            AnimationType = type;
            Duration = duration;
        }

        public Type AnimationType { get; }

        public float Duration { get; }

        public enum Type
        {
            Smooth,
        }
    }

    public class GeoObject : Java.Lang.Object
    {
        /// <summary>
        /// This has no setter and stays null here, as Point on Geometry does, whereas a tapped
        /// MapKit object carries its geometries.
        /// </summary>
        public IList<Geometry.Geometry>? Geometry { get; }
    }
}

namespace Com.Yandex.Mapkit.Geometry
{
    public class Point : Java.Lang.Object
    {
        public Point(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public class Geometry : Java.Lang.Object
    {
        public Point? Point { get; }
    }
}

namespace Com.Yandex.Mapkit.Layers
{
    public interface IGeoObjectTapEvent : IJavaObject
    {
        GeoObject GeoObject { get; }

        bool Selected { get; set; }
    }

    public interface IGeoObjectTapListener : IJavaObject
    {
    }
}

namespace Com.Yandex.Mapkit.Map
{
    public sealed class CameraPosition : Java.Lang.Object
    {
        public CameraPosition(Point target, float zoom, float azimuth, float tilt)
        {
            Target = target;
            Zoom = zoom;
            Azimuth = azimuth;
            Tilt = tilt;
        }

        public Point Target { get; }
        public float Zoom { get; }
        public float Azimuth { get; }
        public float Tilt { get; }
    }

    public class IconStyle : Java.Lang.Object
    {
        public Java.Lang.Float? Scale { get; private set; }

        public PointF? Anchor { get; private set; }

        public IconStyle SetScale(Java.Lang.Float? scale)
        {
            Scale = scale;
            return this;
        }

        public IconStyle SetAnchor(PointF? anchor)
        {
            Anchor = anchor;
            return this;
        }
    }

    public interface IMapObject : IJavaObject
    {
        MapObjectCollection Parent { get; }

        Java.Lang.Object? UserData { get; set; }
    }

    public interface IPlacemarkMapObject : IMapObject
    {
        void SetIconStyle(IconStyle style);
    }

    public interface IMapObjectTapListener : IJavaObject
    {
    }

    public class MapObjectCollection : Java.Lang.Object
    {
        public List<IPlacemarkMapObject> Placemarks { get; } = new();

        /// <summary>
        /// The point is dropped: a placemark made here keeps its image and style but has no
        /// position, unlike in MapKit, where the placemark sits at that point.
        /// </summary>
        public IPlacemarkMapObject AddPlacemark(Point point, ImageProvider image, IconStyle style)
        {
            var placemark = new Placemark(this, image, style);
            Placemarks.Add(placemark);
            return placemark;
        }

        public void Remove(IMapObject mapObject) => Placemarks.Remove((IPlacemarkMapObject)mapObject);

        public void AddTapListener(IMapObjectTapListener listener)
        {
        }

        sealed class Placemark : Java.Lang.Object, IPlacemarkMapObject
        {
            public Placemark(MapObjectCollection parent, ImageProvider image, IconStyle style)
            {
                Parent = parent;
                Image = image;
                Style = style;
            }

            public MapObjectCollection Parent { get; }

            public ImageProvider Image { get; }

            public IconStyle Style { get; private set; }

            public Java.Lang.Object? UserData { get; set; }

            public void SetIconStyle(IconStyle style) => Style = style;
        }
    }

    public class Map : Java.Lang.Object
    {
        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new Point(0, 0), 0, 0, 0);

        public MapObjectCollection MapObjects { get; } = new();

        // Nothing is drawn, so an animated move ends at once.
        public void Move(CameraPosition cameraPosition, Animation animation, ICameraCallback? cameraCallback)
        {
            CameraPosition = cameraPosition;
            cameraCallback?.OnMoveFinished(true);
        }

        public interface ICameraCallback : IJavaObject
        {
            void OnMoveFinished(bool completed);
        }

        public void AddTapListener(IGeoObjectTapListener listener)
        {
        }

        // No object is ever selected, as nothing taps the map.
        public void DeselectGeoObject()
        {
        }
    }

    public sealed class MapWindow : Java.Lang.Object
    {
        internal MapWindow(Map map) => Map = map;

        public Map Map { get; }
    }
}

namespace Com.Yandex.Mapkit.Mapview
{
    public class MapView : Android.Views.View
    {
        public MapView(Context? context, IAttributeSet? attrs) : base(context, attrs) => MapWindow = new Map.MapWindow(new Map.Map());

        public Map.MapWindow MapWindow { get; }

        public Map.Map Map => MapWindow.Map;

        public bool IsStarted { get; private set; }

        public void OnStart() => IsStarted = true;

        public void OnStop() => IsStarted = false;
    }
}

namespace Com.Yandex.Runtime.Image
{
    public sealed class ImageProvider : Java.Lang.Object
    {
        ImageProvider(int resourceId) => ResourceId = resourceId;

        public int ResourceId { get; }

        public static ImageProvider FromResource(Context context, int resourceId) => new ImageProvider(resourceId);
    }
}
