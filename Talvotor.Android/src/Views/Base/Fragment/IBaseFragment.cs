namespace Talvotor.Android.Views.Base.Fragment;

/// <summary>
/// What the activity asks of the fragment on top of the screen.
/// </summary>
public interface IBaseFragment
{
    /// <summary>
    /// True when the fragment has handled the back press itself.
    /// </summary>
    bool OnBackPressed();

    /// <summary>
    /// What the toolbar's back button does.
    /// </summary>
    void NavigateBack();
}
