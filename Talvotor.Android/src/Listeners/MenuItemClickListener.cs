using Android.Views;

namespace Talvotor.Android.Listeners;

/// <summary>
/// Hands the clicked menu item to the function; its result tells whether the click was handled.
/// </summary>
public class MenuItemClickListener(Func<IMenuItem, bool> onClick) : Java.Lang.Object, IMenuItemOnMenuItemClickListener
{
    private readonly Func<IMenuItem, bool> _onClick = onClick;

    public bool OnMenuItemClick(IMenuItem item)
    {
        return _onClick(item);
    }
}
