using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Talvotor.Core;
using Talvotor.Core.Services.Navigation;
using Talvotor.Core.ViewModels.Cabinet.Notifications;
using Talvotor.Core.ViewModels.Coupons;
using Talvotor.Core.ViewModels.Notifications;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Jobs.Cabinet;

/// <summary>
/// The customer's notifications, one notification and its link, over HTTP to the server stand-in.
/// </summary>
[Collection("ApiSettings")]
public class NotificationJobs
{
    [Fact]
    public async Task Notifications_of_the_last_month_open_and_their_link_opens_its_screen()
    {
        var host = await JobServer.StartAsync();
        // The platform's logging, as the Android setup registers it.
        host.Ioc.RegisterType(typeof(ILogger<>), typeof(NullLogger<>));
        Customers.SignIn();
        // The main screen marks the app ready once its tabs are shown; deeplinks wait for it.
        AppSettings.AppReady = true;
        await host.Ioc.Resolve<INavigationService>().Navigate<NotificationsViewModel>();
        var notifications = host.Last<NotificationsViewModel>();
        await VmHost.Until(() => notifications.Items != null);

        Assert.Equal(new[] { "Новая акция", "Бонусы начислены", "Ваши купоны" }, notifications.Items.Select(n => n.Title));
        notifications.SelectionChangedCommand.Execute(notifications.Items[2]);
        var notification = host.Last<NotificationsDetailViewModel>();
        Assert.Equal(("Загляните в раздел купонов — там есть подарки", true), (notification.Text, notification.HaveLink));

        notification.OpenLinkCommand.Execute(null);
        await VmHost.Until(() => host.Shown.Last() is CouponsRootViewModel);
    }
}
