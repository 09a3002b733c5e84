/*
 * Checks the achievements screen over HTTP. Before navigating, the signed-in customer is given an
 * email, a birthdate and one purchase, so some achievements are already earned. The screen is
 * expected to build three sections: a header with totals and earned items, then the in-progress
 * and not-started lists. Claiming the first earned reward is then traced to the customer's balance
 * and to the item's new place in the list.
 */
using Talvotor.Core.Services.Navigation;
using Talvotor.Core.ViewModels.Achievements;
using Talvotor.Core.ViewModels.Achievements.Items;
using Talvotor.Server;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Jobs.Cabinet;

/// <summary>
/// Achievements by status and the claim of a reward, over HTTP to the server stand-in.
/// </summary>
[Collection("ApiSettings")]
public class AchievementJobs
{
    [Fact]
    public async Task Achievements_are_grouped_by_progress_and_a_claimed_reward_is_paid_and_moves_last()
    {
        var host = await JobServer.StartAsync();
        var customer = Customers.SignIn(null);
        (customer.Email, customer.Birthdate) = ("test@example.kz", new DateTime(1990, 5, 5));
        // A single purchase with a new id; together with the profile fields above, it is expected
        // to earn two achievements.
        customer.Transactions.Add(new ShopTransaction { TransactionId = ShopServer.State.NextId(), Occurrence = DateTime.Now, Total = 5000, DiscountedTotal = 5000 });
        await host.Ioc.Resolve<INavigationService>().Navigate<AchievementsViewModel>();
        var achievements = host.Last<AchievementsViewModel>();
        // Three sections signal that the load has finished.
        await VmHost.Until(() => achievements.AchievementSections.Count == 3);

        var header = (AchievementItemHeaderItemVM)achievements.AchievementSections[0].Single();
        Assert.Equal((4, 2), (header.AchievementsTotalNumber, header.AchievementsNotStartedNumber));
        Assert.Equal(new[] { "Первая покупка", "Всё о себе" }, header.AchievementsEarned.Select(a => a.Title));
        Assert.Equal(new[] { "Меломан" }, achievements.AchievementSections[1].OfType<AchievementItemUserDataItemVM>().Select(a => a.Title));
        Assert.Equal(AchievementItemStatus.NotStarted, achievements.AchievementSections[2].OfType<AchievementItemUserDataItemVM>().Single().Status);

        var first = header.AchievementsEarned[0];
        first.ClaimRewardCommand.Execute(null);

        await VmHost.Until(() => first.Status == AchievementItemStatus.Collected);
        // After the claim, the balance reads 200 and the collected item sits at the end of the
        // earned list.
        Assert.Equal((200L, first), (customer.Balance, header.AchievementsEarned.Last()));
    }
}
