using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Basket;

namespace Talvotor.Android.Views.Basket;

/// <summary>
/// Shown once the order is placed; there is no way back to checkout, only Done to the root.
/// </summary>
public class BasketThankYouFragment : BaseTabPushFragment<BasketThankYouViewModel>
{
    public BasketThankYouFragment() : base(Resource.Layout.fragment_basket_thank_you)
    {
    }

    protected override bool SetupNavigation => false;

    public override bool OnBackPressed()
    {
        ViewModel.DoneCommand.Execute();
        return true;
    }
}
