using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace Talvotor.Android.Presenter.Attributes;

/// <summary>
/// The root fragment of a tab of the tabs screen, with the title and icon of its navigation item.
/// </summary>
public class TabFragmentPresentationAttribute : MvxFragmentPresentationAttribute
{
    public TabFragmentPresentationAttribute(string title, int iconRes)
    {
        Title = title;
        IconRes = iconRes;
    }

    public string Title { get; }

    public int IconRes { get; }
}
