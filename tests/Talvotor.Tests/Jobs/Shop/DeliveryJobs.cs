/*
 * Walks the delivery screen against the server. The first test follows a courier address found by
 * search and confirmed on the map, priced by the server and carried into the order. The second
 * checks that a chosen pickup point is dropped when the city changes. Both tests open the delivery
 * screen directly with an order bundle rather than from a basket.
 */
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Services.Navigation;
using Talvotor.Core.ViewModels.Basket;
using Talvotor.Core.ViewModels.Basket.Delivery;
using Talvotor.Core.ViewModels.Cabinet;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Jobs.Shop;

[Collection("ApiSettings")]
public class DeliveryJobs
{
    [Fact]
    public async Task A_courier_address_found_by_the_geocoder_gets_its_zone_s_price_up_to_the_order_screen()
    {
        var (host, navigation) = await Shopper.StartAsync();
        // 5000 is the goods sum; the order screen's total below is this sum plus the 1000 delivery
        // price.
        await navigation.Navigate<DeliveryViewModel, BasketOrderBundle>(new BasketOrderBundle { TotalPrice = 5000 });
        var delivery = host.Last<DeliveryViewModel>();
        delivery.IsPickupTabSelected = false;

        delivery.AddCourierAddressCommand.Execute(null);
        var courier = host.Last<SelectCourierAddressViewModel>();
        courier.SearchText = "Абая 52";
        await VmHost.Until(() => courier.SearchItems.Count > 0);
        // The search is expected to find exactly one place for the street and number.
        var found = Assert.Single(courier.SearchItems);
        courier.SearchItemSelectedCommand.Execute(found);
        courier.OpenConfirmAddressPageCommand.Execute(null);
        // The flat is set on the confirm page and ends up in the address as кв./офис 12.
        courier.SelectedMapItem.Flat = "12";
        courier.ConfirmAddressCommand.Execute(null);

        // The price is formatted with a no-break space as group separator and the tenge sign.
        await VmHost.Until(() => delivery.DeliveryPrice != null && !delivery.IsLoading);
        Assert.Equal("1\u00a0000 ₸", delivery.DeliveryPrice);
        Assert.True(delivery.AllowPaymentButtonCourier);
        delivery.ToPaymentCommand.Execute(null);
        var order = host.Last<BasketOrderViewModel>();
        Assert.Equal(("Казахстан, Алматы, проспект Абая, 52, кв./офис 12", 1000, 6000m), (order.Address, order.PriceDelivery, order.PriceTotal));
    }

    [Fact]
    public async Task A_pickup_point_chosen_is_dropped_when_the_city_changes()
    {
        var host = await JobServer.StartAsync();
        // A new customer signed in directly, without Shopper, so no new device token is made.
        Customers.SignIn(null);
        await host.Ioc.Resolve<INavigationService>().Navigate<DeliveryViewModel, BasketOrderBundle>(new BasketOrderBundle());
        var delivery = host.Last<DeliveryViewModel>();
        delivery.AddPickupAddressCommand.Execute(null);
        var pickup = host.Last<SelectPickupAddressViewModel>();
        await VmHost.Until(() => pickup.Items.Count > 0);
        pickup.ListItemSelectedCommand.Execute(pickup.Items[0]);
        pickup.ConfirmSelectAddressCommand.Execute(null);
        await VmHost.Until(() => delivery.AllowPaymentButtonPickup);

        delivery.ChangeCityCommand.Execute(null);
        var city = host.Last<CityViewModel>();
        await VmHost.Until(() => city.Items?.Count > 0);
        city.SelectionChangedCommand.Execute(city.Items.Single(c => c.Value == "Астана"));
        city.NextCommand.Execute(null);

        // All three must hold together: the new city is shown, and both the chosen point and its
        // payment button are cleared.
        await VmHost.Until(() => delivery.CityString == "Астана" && delivery.PickupItems.Count == 0 && !delivery.AllowPaymentButtonPickup);
    }
}
