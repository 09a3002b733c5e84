using Talvotor.Core.Model.Bundle;
using Talvotor.Core.ViewModels.Basket;
using Talvotor.Core.ViewModels.Basket.Delivery;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Jobs.Shop;

[Collection("ApiSettings")]
public class DeliveryJobs
{
    private static async Task<(VmHost Host, DeliveryViewModel Delivery)> OpenDelivery()
    {
        var (host, navigation) = await Shopper.StartAsync();
        await navigation.Navigate<DeliveryViewModel, BasketOrderBundle>(new BasketOrderBundle { TotalPrice = 5000 });
        return (host, host.Last<DeliveryViewModel>());
    }

    [Fact]
    public async Task The_pickup_points_of_the_customer_s_city_are_offered_and_a_chosen_one_allows_payment()
    {
        var (host, delivery) = await OpenDelivery();

        delivery.AddPickupAddressCommand.Execute(null);
        var pickup = host.Last<SelectPickupAddressViewModel>();
        await VmHost.Until(() => pickup.Items.Count > 0);
        Assert.Equal(new[] { "Меломан, ТРЦ Mega Alma-Ata", "Меломан, ТРЦ Dostyk Plaza" }, pickup.Items.Select(i => i.Title));
        pickup.ListItemSelectedCommand.Execute(pickup.Items[1]);
        pickup.ConfirmSelectAddressCommand.Execute(null);

        await VmHost.Until(() => delivery.AllowPaymentButtonPickup);
        var chosen = Assert.Single(delivery.PickupItems);
        Assert.Equal(("г. Алматы, мкр. Самал-2, 111", true), (chosen.AddressEntity.StreetAndBuilding, chosen.IsSelected));
    }

    [Fact]
    public async Task A_courier_address_found_by_the_geocoder_gets_its_zone_s_price_up_to_the_order_screen()
    {
        var (host, delivery) = await OpenDelivery();
        delivery.IsPickupTabSelected = false;

        delivery.AddCourierAddressCommand.Execute(null);
        var courier = host.Last<SelectCourierAddressViewModel>();
        courier.SearchText = "Абая 52";
        await VmHost.Until(() => courier.SearchItems.Count > 0);
        var found = Assert.Single(courier.SearchItems);
        courier.SearchItemSelectedCommand.Execute(found);
        courier.OpenConfirmAddressPageCommand.Execute(null);
        courier.SelectedMapItem.Flat = "12";
        courier.ConfirmAddressCommand.Execute(null);

        await VmHost.Until(() => delivery.DeliveryPrice != null && !delivery.IsLoading);
        Assert.Equal("1\u00a0000 ₸", delivery.DeliveryPrice);
        Assert.True(delivery.AllowPaymentButtonCourier);
        delivery.ToPaymentCommand.Execute(null);
        var order = host.Last<BasketOrderViewModel>();
        Assert.Equal(("Казахстан, Алматы, проспект Абая, 52, кв./офис 12", 1000, 6000m), (order.Address, order.PriceDelivery, order.PriceTotal));
    }
}
