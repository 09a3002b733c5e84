using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using Talvotor.Android.Presenter.Attributes;

namespace Talvotor.Android.Views.Base.Fragment;

/// <summary>
/// The root screen of a tab, named in the tab bar by its title and icon.
/// </summary>
public abstract class BaseTabFragment<TViewModel> : BaseFragment<TViewModel>
    where TViewModel : class, IMvxViewModel
{
    private readonly string _title;
    private readonly int _iconRes;

    protected BaseTabFragment(int layoutId, string title, int iconRes, int menuId = int.MinValue) : base(layoutId, menuId)
    {
        _title = title;
        _iconRes = iconRes;
    }

    protected override bool SetupNavigation => false;

    public override MvxBasePresentationAttribute? PresentationAttribute(MvxViewModelRequest request)
        => new TabFragmentPresentationAttribute(_title, _iconRes);
}
