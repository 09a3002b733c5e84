// Stand-in for MvvmCross (not served here): the view model contract that navigation and the views call.
namespace MvvmCross.ViewModels
{
    public interface IMvxViewModel
    {
        void ViewCreated();
        void ViewAppearing();
        void ViewDisappearing();
        void ViewDestroy(bool viewFinishing = true);
        void Prepare();
        Task Initialize();
    }

    /// <summary>
    /// A view model that takes a navigation parameter; navigation calls Prepare(parameter) after Prepare().
    /// </summary>
    public interface IMvxViewModel<TParameter> : IMvxViewModel
    {
        void Prepare(TParameter parameter);
    }
}
