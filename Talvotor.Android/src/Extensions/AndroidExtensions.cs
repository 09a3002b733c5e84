using Android.Content;
using Android.App;
using Android.Views;
using Com.Yandex.Mapkit;
using Com.Yandex.Mapkit.Map;
using Point = Com.Yandex.Mapkit.Geometry.Point;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace Talvotor.Android.Extensions;

public static class AndroidExtensions
{
    #region Units

    /// <summary>
    /// Density-independent pixels to pixels of this screen.
    /// </summary>
    public static float DpToPx(float dp) => dp * Application.Context.Resources!.DisplayMetrics!.Density;

    public static float GetDimensionInPxF(Context context, int dimensionId) => context.Resources!.GetDimension(dimensionId);

    #endregion

    #region Dialogs and views

    /// <summary>
    /// A single-choice list with the checked row marked; picking a row hands the dialog to onItemSelected
    /// (its list tells the picked row) and closes it.
    /// </summary>
    public static AlertDialog ShowAlertDialog(this Context context, string[] items, int checkedItem,
        EventHandler<DialogClickEventArgs> onItemSelected, string? title = null)
    {
        var builder = new AlertDialog.Builder(context, Resource.Style.AlertDialogTheme);
        if (!string.IsNullOrEmpty(title))
            builder.SetTitle(title);
        builder.SetSingleChoiceItems(items, checkedItem, (sender, e) =>
        {
            onItemSelected(sender, e);
            (sender as IDialogInterface)?.Dismiss();
        });
        return builder.Show();
    }

    /// <summary>
    /// Sets the visibility of a view that may not exist yet; an equal value is not set again.
    /// </summary>
    public static void SetSafelyVisibility(this View? view, ViewStates visibility)
    {
        if (view != null && view.Visibility != visibility)
            view.Visibility = visibility;
    }

    #endregion

    #region Values

    public static Java.Util.Calendar ToCalendar(this DateTime date)
    {
        var calendar = Java.Util.Calendar.Instance;
        calendar.TimeInMillis = new DateTimeOffset(date).ToUnixTimeMilliseconds();
        return calendar;
    }

    public static bool IsNullOrEmpty<T>(this IEnumerable<T>? source) => source == null || !source.Any();

    #endregion

    #region Map

    /// <summary>
    /// Moves the camera to the point at the zoom, animated smoothly over the given seconds.
    /// </summary>
    public static void MoveTo(this Map map, Point point, float zoom, float animation, Map.ICameraCallback? callback = null)
    {
        map.Move(new CameraPosition(point, zoom, 0f, 0f), new Animation(Animation.Type.Smooth, animation), callback);
    }

    public static void RemoveFromMap(this IMapObject mapObject) => mapObject.Parent.Remove(mapObject);

    #endregion
}
