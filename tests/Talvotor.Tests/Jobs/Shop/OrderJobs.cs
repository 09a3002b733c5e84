/*
 * Places an order end to end: basket, pickup in the customer's city, order form, online payment
 * and the thank-you screen. The first payment runs with no browser so that it fails, and the
 * second goes on with the same order. Afterwards, the server's CRM order, found by the order id
 * the app held before ordering, must match the payment link that was opened and the recorded
 * purchase. The basket must also be emptied and a new device token issued.
 */
using Microsoft.Maui.ApplicationModel;
using Talvotor.API;
using Talvotor.Core;
using Talvotor.Core.ViewModels.Basket;
using Talvotor.Core.ViewModels.Basket.Delivery;
using Talvotor.Core.ViewModels.Basket.Payment;
using Talvotor.Server;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Jobs.Shop;

[Collection("ApiSettings")]
public class OrderJobs
{
    [Fact]
    public async Task An_order_from_the_basket_picked_up_in_the_customer_s_city_and_paid_online_is_placed_and_empties_the_basket()
    {
        var (host, navigation) = await Shopper.StartAsync();
        await Shopper.Put(host, "10006");
        // Captured before ordering: the device whose basket must empty, the order id the CRM order
        // is matched by, and the balance the bonus is worked out from.
        var (device, orderId, balance) = (ApiSettings.DeviceToken, AppSettings.OrderId.ToString(), Shopper.Balance());
        await navigation.Navigate<BasketViewModel>();
        var basket = host.Last<BasketViewModel>();
        await VmHost.Until(() => basket.OrderCommand.CanExecute(null));
        // Bonuses cover at most half of 2542, that is 1271.
        var bonus = Math.Min(balance, 1271);
        Assert.Equal(2542m - bonus, basket.SumPrice);

        basket.OrderCommand.Execute(null);
        var delivery = host.Last<DeliveryViewModel>();
        delivery.AddPickupAddressCommand.Execute(null);
        var pickup = host.Last<SelectPickupAddressViewModel>();
        await VmHost.Until(() => pickup.Items.Count > 0);
        Assert.Equal(new[] { "Меломан, ТРЦ Mega Alma-Ata", "Меломан, ТРЦ Dostyk Plaza" }, pickup.Items.Select(i => i.Title));
        pickup.ListItemSelectedCommand.Execute(pickup.Items[0]);
        pickup.ConfirmSelectAddressCommand.Execute(null);
        await VmHost.Until(() => delivery.AllowPaymentButtonPickup);
        delivery.ToPaymentCommand.Execute(null);
        var order = host.Last<BasketOrderViewModel>();
        Assert.Equal(("Айгерим", "aigerim@example.kz", "г. Алматы, ул. Розыбакиева, 247А", 2542m - bonus), (order.Name, order.Email, order.Address, order.PriceTotal));
        order.ConfirmOrderCommand.Execute(null);
        var payment = host.Last<PaymentTypeViewModel>();
        payment.SelectPaymentTypeCommand.Execute(payment.PaymentTypes[1]);
        // Counting before paying lets the test show below that exactly one purchase is added,
        // although Pay runs twice.
        var purchases = Shopper.Customer.Transactions.Count;
        // A device without a browser can't open the payment page; paying again goes on with the order made.
        Environment.SetEnvironmentVariable("MAUI_BROWSER", "none");
        payment.PayCommand.Execute(null);
        await VmHost.Until(() => host.Shown.Last() is FailPaymentViewModel && payment.PayCommand.CanExecute(null));
        // Cleared before the retry so that the second payment can open its page.
        Environment.SetEnvironmentVariable("MAUI_BROWSER", null);
        payment.PayCommand.Execute(null);

        await VmHost.Until(() => host.Shown.Last() is BasketThankYouViewModel);
        var thanks = host.Last<BasketThankYouViewModel>();
        CrmOrder crmOrder;
        ShopTransaction purchase;
        // The server state is read under its lock, as the helpers do.
        lock (ShopServer.State)
        {
            crmOrder = ShopServer.State.CrmOrders.Single(o => o.ExternalId == orderId);
            purchase = Shopper.Customer.Transactions.Last();
        }
        Assert.Equal($"Заказ № {crmOrder.Id} принят в обработку", thanks.OrderProcessText);
        Assert.False(thanks.IsOfflinePayment);
        Assert.Equal($"https://payment.shop.example/?order={crmOrder.Id}&amount={2542 - bonus}", Browser.LastOpened!.ToString());
        Assert.Equal(("10006", bonus, 2542m - bonus), (purchase.Details.Single().ItemId, purchase.BonusWithdrawal, purchase.DiscountedTotal));
        Assert.Equal(purchases + 1, Shopper.Customer.Transactions.Count);
        // The old device's basket is emptied on the server, and the app moves to a new device
        // token.
        await VmHost.Until(() => Shopper.Basket(device).Count == 0 && ApiSettings.DeviceToken != device);
    }
}
