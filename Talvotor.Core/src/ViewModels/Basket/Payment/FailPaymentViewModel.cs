using MvvmCross.Commands;
using Talvotor.Core.Localization.Basket;
using Talvotor.Core.ViewModels.Base;

namespace Talvotor.Core.ViewModels.Basket.Payment;

/// <summary>
/// Modal shown when the payment page cannot be opened; closing it returns to the payment choice.
/// </summary>
public class FailPaymentViewModel : BaseViewModel
{
    private IMvxCommand _closeCommand;

    public IMvxCommand CloseCommand => _closeCommand ??= new MvxAsyncCommand(() => NavigationService.Close(this));

    public FailPaymentViewModel()
    {
        Title = BasketResources.PaymentFailed;
    }
}
