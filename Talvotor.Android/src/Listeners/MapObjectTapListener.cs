using Com.Yandex.Mapkit.Map;
using Point = Com.Yandex.Mapkit.Geometry.Point;

namespace Talvotor.Android.Listeners;

/// <summary>
/// Hands a tapped placemark and the tap point to the function; its result tells whether the tap was handled.
/// </summary>
public class MapObjectTapListener(Func<IMapObject, Point, bool> onTap) : Java.Lang.Object, IMapObjectTapListener
{
    private readonly Func<IMapObject, Point, bool> _onTap = onTap;

    public bool OnMapObjectTap(IMapObject mapObject, Point point)
    {
        return _onTap(mapObject, point);
    }
}
