using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Basket;

namespace Talvotor.Android.Views.Basket;

/// <summary>
/// The last step of checkout: the payment type and the button that places the order.
/// </summary>
public class PaymentTypeFragment : BaseTabPushFragment<PaymentTypeViewModel>
{
    public PaymentTypeFragment() : base(Resource.Layout.fragment_payment_type)
    {
    }
}
