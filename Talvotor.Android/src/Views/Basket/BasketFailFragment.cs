/*
 * Shows the failed-payment screen for FailPaymentViewModel as a modal fragment, inflating the
 * basket pay-fail layout with no presentation hint.
 */
using MvvmCross.Presenters.Attributes;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using Talvotor.Android.Presenter;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Basket.Payment;

namespace Talvotor.Android.Views.Basket;

public class BasketFailFragment : BaseModalFragment<FailPaymentViewModel>
{
    public BasketFailFragment() : base(Resource.Layout.fragment_basket_pay_fail, PresentationHint.None)
    {
    }
}
