using Com.Yandex.Mapkit.Layers;

namespace Talvotor.Android.Listeners;

/// <summary>
/// Hands a tap on a map object to the function; returning false lets the map handle the tap itself.
/// </summary>
public class GeoObjectTapListener(Func<IGeoObjectTapEvent, bool> onTap) : Java.Lang.Object, IGeoObjectTapListener
{
    private readonly Func<IGeoObjectTapEvent, bool> _onTap = onTap;

    public bool OnObjectTap(IGeoObjectTapEvent e)
    {
        return _onTap(e);
    }
}
