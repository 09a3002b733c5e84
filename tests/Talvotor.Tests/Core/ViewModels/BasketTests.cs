/*
 * Tests the basket, delivery and order screens on fakes held by VmHost. The constructor fakes two
 * basket items, the bonus balance and a preview whose answer depends on whether coupon A was sent;
 * tests drive commands, wait with VmHost.Until for the asynchronous previews, and read totals,
 * recorded calls and the view models shown. Each later screen is taken as the last one shown.
 */
using MvvmCross.ViewModels;
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Catalogue;
using Talvotor.API.Models.Coupons;
using Talvotor.API.Models.Customer;
using Talvotor.API.Services.Basket;
using Talvotor.Core;
using Talvotor.Core.Model.Order;
using Talvotor.Core.Services.Basket;
using Talvotor.Core.Services.Catalogue;
using Talvotor.Core.Services.Customer;
using Talvotor.Core.ViewModels.Basket;
using Talvotor.Core.ViewModels.Basket.Delivery;
using Talvotor.Core.ViewModels.Basket.Items;

namespace Talvotor.Tests.Core.ViewModels;

/// <summary>
/// The basket screen on a loyalty backend double: 1000 to pay, at most 300 in bonuses, 120 on the account;
/// coupon A takes 100 off the first item.
/// </summary>
[Collection("ApiSettings")]
public class BasketTests
{
    private static readonly Coupon CouponA = new() { Key = "A", Description = "Минус 100" };
    private static readonly Coupon CouponB = new() { Key = "B", Description = "Подарок" };

    private readonly VmHost _host = new();
    private readonly Fake<IBasketVmService> _basket;
    private readonly Fake<ICustomerVmService> _customer;
    /// <summary>
    /// One entry per preview call: the coupon keys it was sent, in order.
    /// </summary>
    private readonly List<List<string>> _sentCoupons = new();

    public BasketTests()
    {
        _basket = _host.Replace<IBasketVmService>()
            .On(nameof(IBasketVmService.LoadItemsIfNeeded), _ => new MvxObservableCollection<BasketItemVM>
            {
                new(new BasketItem { Id = "p1", Name = "Пластинка", OrderPrice = 600, Quantity = 1 }),
                new(new BasketItem { Id = "p2", Name = "Наушники", OrderPrice = 400, Quantity = 1 })
            });
        _customer = _host.Replace<ICustomerVmService>()
            .On(nameof(ICustomerVmService.GetBonusBalance), _ => 120m)
            .On(nameof(ICustomerVmService.PreviewTransaction), args =>
            {
                // The coupons come as a query over the screen's list: read them when sent.
                var keys = ((IEnumerable<Coupon>)args[4]!).Select(c => c.Key).ToList();
                _sentCoupons.Add(keys);
                // Any preview sent coupon A gets the discounted answer, otherwise the full-price
                // one.
                return Preview(keys.Contains("A"));
            });
        _host.Replace<ICatalogueVmService>().On(nameof(ICatalogueVmService.LoadProductCategoriesForIds), _ => new List<ProductCategoriesResult>());
    }

    /// <summary>
    /// Without A: 1000 to pay, no item discount, A and B both available. With A: 900 to pay, p1
    /// drops from 600 to 500 through one discount entry naming A, A shows as applied and only B
    /// stays available.
    /// </summary>
    private static CustomerTransactionPreview Preview(bool withCouponA) => new()
    {
        LS = new LoyaltySystem
        {
            Sale = new Sale
            {
                TotalCheck = withCouponA ? "900" : "1000",
                MaxBonusPayment = "300",
                TotalBonus = "50",
                Item = new List<Item>
                {
                    new()
                    {
                        Id = "p1", Price = "600", NewPrice = withCouponA ? "500" : "600",
                        Discount = withCouponA
                            ? new Discount { LP = new List<LP> { new() { Id = "lp1", Description = "Купон", ResultValue = "100", UsedCouponsObject = new UsedCouponsObject { Coupons = new List<Coupon> { CouponA } } } } }
                            : null
                    }
                },
                CouponsObject = withCouponA ? new CouponsObject { Coupons = new List<Coupon> { CouponA } } : null
            },
            AvailableCoupons = new AvailableCoupons { Coupons = withCouponA ? new List<Coupon> { CouponB } : new List<Coupon> { CouponA, CouponB } }
        }
    };

    /// <summary>
    /// Built through the container so it receives the fakes; Initialize is awaited before any
    /// command is used.
    /// </summary>
    private async Task<BasketViewModel> OpenBasket()
    {
        var basket = _host.Ioc.IoCConstruct<BasketViewModel>();
        await basket.Initialize();
        return basket;
    }

    [Fact]
    public async Task A_tapped_coupon_is_the_only_one_sent_and_its_discount_is_shown()
    {
        var basket = await OpenBasket();

        // Tapping A sends a preview carrying A alone; the assertions then wait for its discount of
        // 100 to appear.
        basket.CouponSelectionCommand.Execute(basket.Coupons.Single(c => c.Coupon.Key == "A"));

        await VmHost.Until(() => basket.CouponsDiscount == 100m);
        // The screen keeps A and B in place although the preview lists only B as available.
        Assert.Equal(new[] { "A", "B" }, basket.Coupons.Select(c => c.Coupon.Key));
        Assert.Equal(new[] { true, false }, basket.Coupons.Select(c => c.IsSelected));
        // 780 matches the 900 charged with A less the 120 bonus balance.
        Assert.Equal(780m, basket.SumPrice);
        var first = basket.Items[0];
        Assert.Equal((500m, 600m), (first.Price, first.OldPrice!.Value));
        // The discount entry of p1 ends up on the item as a single property holding its
        // description.
        Assert.Equal("Купон", Assert.Single(first.BasketItem.CrmProperties).Value);

        // Tapping B replaces A instead of adding to it: the last preview carries B alone and the
        // discount drops back to 0.
        basket.CouponSelectionCommand.Execute(basket.Coupons.Single(c => c.Coupon.Key == "B"));

        await VmHost.Until(() => basket.CouponsDiscount == 0m);
        Assert.Equal(new[] { "B" }, _sentCoupons.Last());
    }

    [Fact]
    public async Task A_bonus_switch_while_a_preview_runs_is_previewed_after_it()
    {
        var basket = await OpenBasket();
        // From here every preview stays blocked until released, so the bonus switches below land
        // while one is running.
        var running = new TaskCompletionSource();
        _customer.On(nameof(ICustomerVmService.PreviewTransaction), _ => running.Task.ContinueWith(_ => Preview(false)));
        int Previews() => _customer.Calls.Count(c => c.Method == nameof(ICustomerVmService.PreviewTransaction));

        basket.UseBonus = true;
        // Waits for the second preview call, the one this switch starts.
        await VmHost.Until(() => Previews() == 2);
        basket.UseBonus = false;
        // Lets the second preview find the first one still running.
        await Task.Delay(100);
        running.SetResult();

        // After release one more preview follows the blocked one, and the recorded arguments show
        // false at index 2, the bonus flag last set.
        await VmHost.Until(() => Previews() == 3);
        Assert.Equal(false, _customer.Args(nameof(ICustomerVmService.PreviewTransaction))[2]);
    }

    [Fact]
    public async Task Decreasing_the_last_unit_deletes_the_item()
    {
        var basket = await OpenBasket();

        // p2 has a quantity of 1, so decreasing it must delete the item rather than leave it at 0.
        basket.Items[1].DecreaseCommand.Execute(null);

        await VmHost.Until(() => _basket.Calls.Any(c => c.Method == nameof(IBasketVmService.DeleteItem)));
        Assert.Equal("p2", _basket.Args(nameof(IBasketVmService.DeleteItem))[0]);
        Assert.Equal(new[] { "p1" }, basket.Items.Select(i => i.BasketItem.Id));
    }

    /// <summary>
    /// Four points: one with delivery code "shop" and full details, one flagged IsTastamat, one
    /// with code "post" and one with no delivery service.
    /// </summary>
    private void PickupPoints() =>
        _host.Replace<IDeliveryVMService>().On(nameof(IDeliveryVMService.GetPickpoints), _ => new List<PickupPointItem>
        {
            new() { Title = "Ташкентская", StreetAndBuilding = "ул. Абая 1", Schedule = "10-22", Latitude = 43.2, Longitude = 76.9, DeliveryService = new DeliveryServiceModel { Code = "shop" } },
            new() { Title = "Постамат", StreetAndBuilding = "ул. Абая 2", IsTastamat = true },
            new() { Title = "Достык", StreetAndBuilding = "пр. Достык 3", DeliveryService = new DeliveryServiceModel { Code = "post" } },
            new() { Title = "Сатпаева", StreetAndBuilding = "ул. Сатпаева 4" }
        });

    private async Task ChoosePickupPoint(int row)
    {
        // Takes the most recently shown picker, initializes it, selects a row and confirms it.
        var pickup = _host.Last<SelectPickupAddressViewModel>();
        await pickup.Initialize();
        pickup.ListItemSelectedCommand.Execute(pickup.Items[row]);
        pickup.ConfirmSelectAddressCommand.Execute(null);
    }

    [Fact]
    public async Task Checkout_with_a_pickup_point_and_cash_creates_the_order_and_thanks()
    {
        PickupPoints();
        // IBasketService is faked as well, so the order flow never reaches a real one.
        _host.Replace<IBasketService>();
        _basket.On(nameof(IBasketVmService.CreateOrder), _ => new OrderCreatedResult { Success = true, OrderId = 1001 });
        var basket = await OpenBasket();

        basket.OrderCommand.Execute(null);
        var delivery = _host.Last<DeliveryViewModel>();
        delivery.AddPickupAddressCommand.Execute(null);
        await ChoosePickupPoint(0);
        await VmHost.Until(() => delivery.AllowPaymentButtonPickup);

        delivery.ToPaymentCommand.Execute(null);
        var order = _host.Last<BasketOrderViewModel>();
        // Pickup costs nothing, and 880 matches 1000 without a coupon less the 120 bonus.
        Assert.Equal(("ул. Абая 1", 0, 880m), (order.Address, order.PriceDelivery, order.PriceTotal));
        order.Name = "Айгерим";
        order.Phone = "+ 7 (701) 123-45-67";
        order.ConfirmOrderCommand.Execute(null);
        _host.Last<PaymentTypeViewModel>().PayCommand.Execute(null);

        var thanks = _host.Last<BasketThankYouViewModel>();
        Assert.True(thanks.IsOfflinePayment);
        Assert.Contains("1001", thanks.OrderProcessText);
        var created = (OrderEntity)_basket.Args(nameof(IBasketVmService.CreateOrder))[0]!;
        // The order goes out as cash, pickup at the "shop" service, with all 120 bonus and both
        // items.
        Assert.Equal((Talvotor.API.Models.CRM.PaymentType.Cash, true, "shop", 120m, 2),
            (created.PaymentType, created.Delivery.IsPickup, created.PickupDeliveryService.Code, created.BonusUsed, created.Items.Count()));
        Assert.True(AppSettings.IsDoneFirstOrder);
    }

    [Fact]
    public async Task Saved_pickup_points_come_back_and_an_edited_one_is_replaced_in_place_and_in_the_order()
    {
        PickupPoints();
        var delivery = _host.Ioc.IoCConstruct<DeliveryViewModel>();
        delivery.Prepare(new());
        // Saves three points in a row; by the check below, row 1 yields the "post" point, so the
        // IsTastamat entry is not a picker row.
        for (var row = 0; row < 3; row++)
        {
            delivery.AddPickupAddressCommand.Execute(null);
            await ChoosePickupPoint(row);
        }

        var reopened = _host.Ioc.IoCConstruct<DeliveryViewModel>();
        reopened.Prepare(new());
        Assert.Equal("post", ((PickupPointItem)reopened.PickupItems[1].AddressEntity).DeliveryService.Code);
        reopened.PickupItems[1].SelectCommand.Execute(null);
        var reselected = false;
        // Records whether editing the selected point raises a change of AllowPaymentButtonPickup.
        reopened.PropertyChanged += (_, e) => reselected |= e.PropertyName == nameof(DeliveryViewModel.AllowPaymentButtonPickup);
        reopened.PickupItems[1].EditCommand.Execute(null);
        await ChoosePickupPoint(2);

        // The edited point is replaced at its index, not appended, so the list keeps three
        // entries.
        Assert.Equal(new[] { "ул. Абая 1", "ул. Сатпаева 4", "ул. Сатпаева 4" }, reopened.PickupItems.Select(i => i.AddressEntity.StreetAndBuilding));
        await VmHost.Until(() => reselected);
        reopened.ToPaymentCommand.Execute(null);
        // The order screen gets the edited address because that point stayed selected.
        Assert.Equal("ул. Сатпаева 4", _host.Last<BasketOrderViewModel>().Address);
    }
}
