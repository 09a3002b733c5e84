using Android.Views.InputMethods;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using Talvotor.Android.Listeners;
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Base;

namespace Talvotor.Android.Views.Base;

/// <summary>
/// A step of a form: the toolbar's Next button runs the view model's NextCommand.
/// </summary>
public abstract class NextFragment<TViewModel> : BaseFragment<TViewModel>
    where TViewModel : NextViewModel
{
    protected NextFragment(int layoutId) : base(layoutId, Resource.Menu.menu_next)
    {
    }

    public IMenuItem? NextButton { get; private set; }

    protected override void CreateOptionsMenu()
    {
        base.CreateOptionsMenu();
        NextButton = ToolbarMenu?.FindItem(Resource.Id.action_next);
        NextButton?.SetOnMenuItemClickListener(new MenuItemClickListener(_ => OnMenuNextClick()));
    }

    /// <summary>
    /// Next runs only when the view model allows it; the tap is always handled.
    /// </summary>
    protected virtual bool OnMenuNextClick()
    {
        if (ViewModel.NextEnabled)
            ViewModel.NextCommand.Execute();

        return true;
    }

    protected void HideKeyboard()
    {
        var inputMethodManager = RequireContext().GetSystemService(global::Android.Content.Context.InputMethodService) as InputMethodManager;
        inputMethodManager?.HideSoftInputFromWindow(View?.WindowToken, HideSoftInputFlags.None);
    }

    public override MvxBasePresentationAttribute? PresentationAttribute(MvxViewModelRequest request)
        => new TabPushFragmentPresentationAttribute();
}
