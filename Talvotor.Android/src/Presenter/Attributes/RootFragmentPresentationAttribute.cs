using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace Talvotor.Android.Presenter.Attributes;

/// <summary>
/// A fragment that replaces everything shown, with nothing to go back to.
/// </summary>
public class RootFragmentPresentationAttribute : MvxFragmentPresentationAttribute
{
}
