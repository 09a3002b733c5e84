using View = Android.Views.View;

namespace Talvotor.Android.Listeners;

/// <summary>
/// Runs the action on each click of the view it is set on.
/// </summary>
public class ViewOnClickListener(Action onClick) : Java.Lang.Object, View.IOnClickListener
{
    private readonly Action _onClick = onClick;

    public void OnClick(View v)
    {
        _onClick();
    }
}
