/*
 * Exercises the coupon tabs over HTTP for a signed-in customer. The first test reads the active
 * tab, where ordinary coupons come before gift coupons, and the archive tab, then opens a coupon
 * and copies its promo code to the clipboard. The second test opens a gift coupon, requests the
 * gift and checks that the server now records the issued coupon for this customer.
 */
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Talvotor.Core.Localization.Coupons;
using Talvotor.Core.Services.Navigation;
using Talvotor.Core.ViewModels.Coupons;
using Talvotor.Core.ViewModels.Coupons.Details;
using Talvotor.Server;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Jobs.Cabinet;

/// <summary>
/// The coupon tabs, a coupon's details and a gift request, over HTTP to the server stand-in.
/// </summary>
[Collection("ApiSettings")]
public class CouponJobs
{
    [Fact]
    public async Task Tabs_list_active_coupons_then_gifts_and_the_archive_and_a_promo_code_is_copied()
    {
        var host = await JobServer.StartAsync();
        Customers.SignIn();
        await host.Ioc.Resolve<INavigationService>().Navigate<CouponsRootViewModel>();
        var coupons = host.Last<CouponsRootViewModel>();
        // The two tabs load separately, so the wait covers both of them.
        await VmHost.Until(() => coupons.Pages[0].CouponItems.Count > 0 && coupons.Pages[1].CouponItems.Count > 0);

        var active = coupons.Pages[0].CouponItems;
        Assert.Equal(new[] { "MEL-10-1001", "GAL-5-1001" }, active.Where(c => c.Type != CouponType.Gift).Select(c => c.Id).Take(2));
        // Gift coupons form the tail of the active list: every coupon from the first gift onward
        // is a gift.
        Assert.Equal(new[] { "402", "403" }, active.SkipWhile(c => c.Type != CouponType.Gift).Select(c => c.Id));
        Assert.Equal(("MEL-CONTEST-1001", true), (coupons.Pages[1].CouponItems.Single().Id, coupons.Pages[1].CouponItems.Single().IsArchived));

        coupons.Pages[0].GoToCouponDetailsCommand.Execute(active[0]);
        var details = host.Last<CouponDetailsViewModel>();
        details.CopyPromoCommand!.Execute(null);
        // The success message is the first argument of the recorded dialog call; waiting for it
        // ensures the copy has finished before the clipboard is read.
        await VmHost.Until(() => host.Dialogs.Calls.Any(c => c.Args[0] as string == CouponsResources.SuccessCopyPromocode));

        Assert.Equal("MEL-10-1001", await Clipboard.GetTextAsync());
    }

    [Fact]
    public async Task A_gift_request_hands_a_coupon_of_the_lottery_to_the_customer()
    {
        var host = await JobServer.StartAsync();
        var customer = Customers.SignIn(null);
        await host.Ioc.Resolve<INavigationService>().Navigate<CouponsRootViewModel>();
        var coupons = host.Last<CouponsRootViewModel>();
        await VmHost.Until(() => coupons.Pages[0].CouponItems.Count > 0);

        coupons.Pages[0].GoToCouponDetailsCommand.Execute(coupons.Pages[0].CouponItems.First(c => c.Type == CouponType.Gift));
        var gift = host.Last<CouponGiftDetailsViewModel>();
        // The gift must be requestable before the request command runs.
        Assert.True(gift.CanRequestGift);
        gift.GiftRequestCommand.Execute(null);
        // Waits until the result screen is the latest one shown, not merely shown at some point.
        await VmHost.Until(() => host.Shown.Last() is CouponGiftRequestViewModel);

        var result = host.Last<CouponGiftRequestViewModel>();
        Assert.Equal((true, CouponsResources.GiftCouponsTitle), (result.Win, result.Description));
        // The coupon key in the result must map, on the server, to this customer's id; the stored
        // id is compared through ToString against the customer's string Id.
        Assert.Equal(customer.Id, ShopServer.State.Coupons.Single(k => k.Key == result.CouponData!.Coupons.Single().Key).CustomerId.ToString());
    }
}
