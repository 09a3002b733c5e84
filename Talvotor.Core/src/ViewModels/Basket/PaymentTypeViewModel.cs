/*
 * Runs the last checkout step. Prepare stores the incoming order bundle, and the two preset
 * entries act as a single-choice list. PayCommand creates the order through the basket service,
 * then either opens the browser payment page for online payment or goes straight to the thank-you
 * screen for cash. PayCommand reports that it cannot run while IsLoading is true. A successful
 * order is cached, so a later tap after a failed page opening reuses it instead of creating
 * another.
 */
using System.Globalization;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Talvotor.API.Models.CRM;
using Talvotor.Core.Localization.Basket;
using Talvotor.Core.Model;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Model.Order;
using Talvotor.Core.Model.Order.Delivery;
using Talvotor.Core.Services;
using Talvotor.Core.Extensions;
using Talvotor.Core.Services.Basket;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Basket.Payment;

namespace Talvotor.Core.ViewModels.Basket;

/// <summary>
/// The last step of checkout: the buyer picks cash on delivery or online payment and the order is
/// created. Cash orders go to the thank-you screen; online orders open the payment page first.
/// </summary>
public class PaymentTypeViewModel : BaseViewModel<BasketOrderBundle>
{
    /// <summary>
    /// Set only by Prepare. OnPayExecute reads it, so Prepare must run before any pay.
    /// </summary>
    private BasketOrderBundle _order;
    /// <summary>
    /// The order once made: a retry after a payment page that could not open goes on with it.
    /// </summary>
    private OrderCreatedResult _createdOrder;
    private IMvxCommand _selectPaymentTypeCommand;
    private IMvxCommand _payCommand;

    protected IBasketVmService BasketVmService { get; }
    protected IAnalyticsService AnalyticsService { get; }

    /// <summary>
    /// Cash is chosen at first, so an order can always be placed.
    /// </summary>
    public MvxObservableCollection<PaymentTypeModel> PaymentTypes { get; } = new()
    {
        new PaymentTypeModel { Value = BasketResources.PaymentCash, PaymentType = PaymentType.Cash, Selected = true },
        new PaymentTypeModel { Value = BasketResources.PaymentOnline, PaymentType = PaymentType.Epay }
    };

    /// <summary>
    /// Copied from the bundle in Prepare. It raises no change notification.
    /// </summary>
    public decimal PriceTotal { get; private set; }

    public IMvxCommand SelectPaymentTypeCommand => _selectPaymentTypeCommand ??= new MvxCommand<PaymentTypeModel>(OnSelectPaymentType);
    /// <summary>
    /// CanExecute is re-read only when RaiseCanExecuteChanged is called. OnPayExecute calls it
    /// after each change of IsLoading.
    /// </summary>
    public IMvxCommand PayCommand => _payCommand ??= new MvxAsyncCommand(OnPayExecute, () => !IsLoading);

    public PaymentTypeViewModel(IBasketVmService basketVmService, IAnalyticsService analyticsService)
    {
        Title = BasketResources.PaymentType;
        BasketVmService = basketVmService;
        AnalyticsService = analyticsService;
    }

    /// <summary>
    /// TotalPrice of the incoming bundle already includes delivery.
    /// </summary>
    public override void Prepare(BasketOrderBundle parameter)
    {
        _order = parameter;
        PriceTotal = parameter.TotalPrice;
    }

    /// <summary>
    /// Items are compared by reference. A model taken from PaymentTypes ends up as the only
    /// selected one, while any other argument clears every selection.
    /// </summary>
    private void OnSelectPaymentType(PaymentTypeModel paymentType)
    {
        foreach (var item in PaymentTypes)
        {
            item.Selected = item == paymentType;
        }
    }

    private async Task OnPayExecute()
    {
        // First needs one selected entry, which the preset cash choice and the single-choice
        // handler keep. The type is read before anything is awaited, so a selection change during
        // the call does not affect this order.
        var paymentType = PaymentTypes.First(p => p.Selected).PaymentType;
        IsLoading = true;
        PayCommand.RaiseCanExecuteChanged();
        try
        {
            // When an order was cached by an earlier pass, it is reused and CreateOrder is not
            // called again.
            var result = _createdOrder ?? await BasketVmService.CreateOrder(new OrderEntity
            {
                OrderId = AppSettings.OrderId.ToString(),
                CustomerId = AppSettings.CustomerId,
                BonusUsed = _order.BonusUsed,
                Name = _order.Name,
                Phone = _order.Phone,
                Email = _order.Email,
                Comment = _order.Comment,
                PaymentType = paymentType,
                Items = _order.Items,
                Delivery = new DeliveryEntity { Cost = _order.DeliveryPrice, Address = _order.AddressEntity, IsPickup = _order.IsPickup },
                PickupDeliveryService = _order.PickupDeliveryService,
                ApplyCoupons = _order.ApplyCoupons,
                MobilePlatform = DeviceInfo.Platform.ToString()
            });

            // A failure without a message returns silently. The finally block still clears
            // IsLoading.
            if (!result.Success)
            {
                if (result.HasMessage)
                {
                    await UserDialogs.Alert(result.ErrorMessage);
                }
                return;
            }

            _createdOrder = result;
            AppSettings.IsDoneFirstOrder = true;
            AnalyticsService.OnPurchaseEvent(_order.Items.Select(item => item.ToAnalyticsProduct()), (double)_order.TotalPrice);

            // The && means OpenPayment runs only for online payment. A false result sends the
            // buyer to the failure modal instead of the thank-you screen.
            if (paymentType == PaymentType.Epay && !await OpenPayment(new PaymentBundle { OrderNumber = result.OrderId, Amount = _order.TotalPrice }))
            {
                await NavigationService.Navigate<FailPaymentViewModel>();
                return;
            }

            await NavigationService.Navigate<BasketThankYouViewModel, OrderThankBundle>(new OrderThankBundle
            {
                OrderNumber = result.OrderId,
                IsOfflinePayment = paymentType == PaymentType.Cash
            });
        }
        catch (Exception)
        {
            // Any exception, whether from CreateOrder, analytics or navigation, ends here with one
            // generic alert. If it came after the order was cached, the next tap reuses that
            // order.
            await UserDialogs.Alert(BasketResources.ErrorMakingOrder);
        }
        finally
        {
            IsLoading = false;
            PayCommand.RaiseCanExecuteChanged();
        }
    }

    /// <summary>
    /// Opens the payment page of the order in the browser; false when it cannot be opened.
    /// </summary>
    private static async Task<bool> OpenPayment(PaymentBundle payment)
    {
        try
        {
            // InvariantCulture fixes the decimal point: 1234.5m is written as 1234.5 even where
            // the device culture would write 1234,5. The order id is inserted as given.
            await Browser.OpenAsync($"{AppConstants.EpayPaymentHost}/?order={payment.OrderNumber}&amount={payment.Amount.ToString(CultureInfo.InvariantCulture)}");
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
