using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace Talvotor.Android.Presenter.Attributes;

/// <summary>
/// A fragment pushed over the current one: inside the current tab when tabs are shown, else over the root.
/// </summary>
public class TabPushFragmentPresentationAttribute : MvxFragmentPresentationAttribute
{
    public TabPushFragmentPresentationAttribute()
    {
        AddToBackStack = true;
    }
}
