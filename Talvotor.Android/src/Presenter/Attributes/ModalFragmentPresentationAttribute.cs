using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace Talvotor.Android.Presenter.Attributes;

/// <summary>
/// A full-screen fragment shown over everything on screen, tabs included, until it is closed.
/// </summary>
public class ModalFragmentPresentationAttribute : MvxFragmentPresentationAttribute
{
    public ModalFragmentPresentationAttribute(bool addToBackStack = true)
    {
        AddToBackStack = addToBackStack;
    }
}
