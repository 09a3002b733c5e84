/*
 * Drives the wheel-of-fortune screens against the in-process server over HTTP, each test signing
 * in a new customer with no data. The first test rigs the server's sector weights so that one
 * sector must win. It then spins and follows the coupon won through the coupons list, the award
 * details, the locked wheel and the history. The weights are restored in a finally block because
 * the server state is shared with every later test. The second test checks that a repost pays
 * bonuses once and that a second repost the same day only brings up an alert.
 */
using Talvotor.API.Models.WheelOfFortune.Award;
using Talvotor.Core.Services.Navigation;
using Talvotor.Core.ViewModels.Coupons;
using Talvotor.Core.ViewModels.Coupons.Details;
using Talvotor.Core.ViewModels.WheelOfFortune.Details;
using Talvotor.Core.ViewModels.WheelOfFortune.History;
using Talvotor.Core.ViewModels.WheelOfFortune.Wheel;
using Talvotor.Server;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Jobs.Cabinet;

/// <summary>
/// The wheel of fortune: spin, award, history and repost, over HTTP to the server stand-in.
/// </summary>
[Collection("ApiSettings")]
public class WheelJobs
{
    [Fact]
    public async Task A_spin_stops_on_the_sector_won_its_coupon_opens_it_locks_the_wheel_and_its_history_entry_opens_the_award()
    {
        var host = await JobServer.StartAsync();
        var customer = Customers.SignIn(null);
        var sectors = ShopServer.State.WheelSectors;
        // Weights are kept in sector order so the finally block can restore each one by its index
        // in the same list.
        var weights = sectors.Select(s => s.Weight).ToList();
        // The server draws by weight: here only the 15% discount coupon can come up.
        sectors.ForEach(s => s.Weight = s.Id == 604 ? 1 : 0);
        try
        {
            await host.Ioc.Resolve<INavigationService>().Navigate<WheelOfFortuneViewModel>();
            var wheel = host.Last<WheelOfFortuneViewModel>();
            int? stopAt = null;
            // The view model asks the view to animate to a sector index; capturing that index
            // shows where the wheel was told to stop.
            wheel.SpinWheelInteraction.Requested += (_, e) => stopAt = e.Value;
            await VmHost.Until(() => wheel.WheelIsAvailable && wheel.Items.Count == 6);

            wheel.SpinWheelCommand.Execute(null);
            await VmHost.Until(() => stopAt != null);
            // stopAt indexes Items, so the sector at that index must be the rigged one, and the
            // award must be a coupon.
            Assert.Equal((604, WheelOfFortuneAward.Coupon), (wheel.Items[stopAt!.Value].Id, wheel.Award.AwardType));
            var key = wheel.Award.Coupons.Single().Key;
            // The server keeps the coupon's owner as a non-string value; its string form must
            // equal the new customer's id.
            Assert.Equal(customer.Id, ShopServer.State.Coupons.Single(k => k.Key == key).CustomerId.ToString());

            wheel.ToAwardsListCommand.Execute(null);
            await VmHost.Until(() => host.Shown.Last() is CouponsInnerViewModel);
            wheel.ToAwardDetailsCommand.Execute(null);
            await VmHost.Until(() => host.Shown.Last() is WheelOfFortuneAwardDetailsViewModel);
            var award = host.Last<WheelOfFortuneAwardDetailsViewModel>();
            // "Открыть приз" does nothing until the award's coupon has loaded.
            await VmHost.Until(() => { award.ToAwardListDetailsCommand.Execute(null); return host.Shown.Last() is CouponDetailsViewModel; });
            Assert.Equal(key, host.Last<CouponDetailsViewModel>().Coupon!.Id);

            wheel.OnAwardClosedCommand.Execute(null);
            // Closing the award locks the wheel until the next spin, with the timer banner shown
            // instead.
            await VmHost.Until(() => !wheel.WheelIsAvailable && wheel.WheelOfFortuneTimer.BannerActive);

            wheel.ToWheelHistoryCommand.Execute(null);
            var history = host.Last<WheelOfFortuneHistoryViewModel>();
            // The spin's entry is awaited on the page at index 1, where a new customer has exactly
            // one item.
            await VmHost.Until(() => history.HistoryPages[1].Items.Count == 1);
            history.HistoryPages[1].ItemSelectCommand.Execute(history.HistoryPages[1].Items[0]);

            await VmHost.Until(() => host.Shown.Last() is WheelOfFortuneAwardDetailsViewModel);
            Assert.Equal("Скидка 15%", host.Last<WheelOfFortuneAwardDetailsViewModel>().AwardItem.Description);
        }
        finally
        {
            // Puts back each sector's original weight, and runs even when an assertion above
            // fails.
            sectors.ForEach(s => s.Weight = weights[sectors.IndexOf(s)]);
        }
    }

    [Fact]
    public async Task A_repost_of_the_award_is_paid_once_a_day()
    {
        var host = await JobServer.StartAsync();
        var customer = Customers.SignIn(null);
        await host.Ioc.Resolve<INavigationService>().Navigate<WheelOfFortuneViewModel>();
        var wheel = host.Last<WheelOfFortuneViewModel>();
        // Both conditions are needed: the sectors have loaded and the repost command is enabled,
        // so the first Execute is not dropped.
        await VmHost.Until(() => wheel.Items.Count == 6 && wheel.AwardRepostCommand.CanExecute(null));

        wheel.AwardRepostCommand.Execute(null);
        // LastRepost being set shows the server recorded the first repost; the command re-enabling
        // shows the request has finished.
        await VmHost.Until(() => customer.LastRepost != null && wheel.AwardRepostCommand.CanExecute(null));
        wheel.AwardRepostCommand.Execute(null);
        await VmHost.Until(() => host.Dialogs.Calls.Count == 1);

        // The balance holds exactly one payout, which together with the single alert shows that
        // the second repost paid nothing.
        Assert.Equal(WheelOfFortuneViewModel.RepostBonuses, customer.Balance);
        Assert.Equal("Награда за репост сегодня уже получена", host.Dialogs.Args("Alert")[0]);
    }
}
