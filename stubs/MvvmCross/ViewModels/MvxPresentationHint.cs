// Stand-in for MvvmCross (not served here): the base of the hints that navigation hands to the presenter.
namespace MvvmCross.ViewModels
{
    public abstract class MvxPresentationHint
    {
        protected MvxPresentationHint()
        {
        }
    }
}
