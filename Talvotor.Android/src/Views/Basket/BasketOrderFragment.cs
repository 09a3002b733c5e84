using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Basket;

namespace Talvotor.Android.Views.Basket;

/// <summary>
/// The contact step of checkout, pushed over the delivery choice; the layout binds the form.
/// </summary>
public class BasketOrderFragment : BaseTabPushFragment<BasketOrderViewModel>
{
    public BasketOrderFragment() : base(Resource.Layout.fragment_basket_order)
    {
    }
}
