using Talvotor.Core;
using Talvotor.Core.Services.Navigation;
using Talvotor.Core.ViewModels;
using Talvotor.Core.ViewModels.Cabinet;
using Talvotor.Core.ViewModels.Cabinet.Enter;
using Talvotor.Core.ViewModels.Cabinet.Register;
using Talvotor.Server;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Jobs.Cabinet;

/// <summary>
/// Sign-in, registration, city, profile and settings, through the view models over HTTP to the server stand-in.
/// </summary>
[Collection("ApiSettings")]
public class AccountJobs
{
    private static string SentCode(string phone)
    {
        lock (ShopServer.State)
        {
            return ShopServer.State.Codes[ShopState.Digits(phone)];
        }
    }

    [Fact]
    public async Task Sign_in_by_phone_sends_a_code_and_the_code_opens_the_main_screen()
    {
        var host = await JobServer.StartAsync();
        await host.Ioc.Resolve<INavigationService>().Navigate<ByPhoneEnterViewModel>();
        var enter = host.Last<ByPhoneEnterViewModel>();

        enter.PhoneEditingCommand.Execute(null);
        enter.PhoneNumber += " (701) 123-45-67";
        enter.NextCommand.Execute(null);
        await VmHost.Until(() => host.Shown.OfType<CodeEnterViewModel>().Any());

        var code = host.Last<CodeEnterViewModel>();
        code.ConfirmCode = SentCode("77011234567");
        code.NextCommand.Execute(null);
        await VmHost.Until(() => host.Shown.OfType<MainViewModel>().Any());

        Assert.Contains(AppSettings.CustomerToken, ShopServer.State.ById("100001")!.Tokens);
        Assert.Equal(("100001", "Айгерим", "Алматы"), (AppSettings.CustomerId, AppSettings.UsersName, AppSettings.UsersCity));
    }

    [Fact]
    public async Task A_new_phone_registers_with_the_code_and_the_chosen_city()
    {
        var host = await JobServer.StartAsync();
        await host.Ioc.Resolve<INavigationService>().Navigate<ByPhoneEnterViewModel>();
        var enter = host.Last<ByPhoneEnterViewModel>();
        enter.PhoneNumber = "+ 7 (705) 555-01-23";
        enter.NextCommand.Execute(null);
        await VmHost.Until(() => host.Shown.OfType<RegisterViewModel>().Any());

        var register = host.Last<RegisterViewModel>();
        register.Name = "Ерлан";
        register.Email = "erlan@example.kz";
        register.NextCommand.Execute(null);
        await VmHost.Until(() => host.Shown.OfType<CodeEnterViewModel>().Any());
        var code = host.Last<CodeEnterViewModel>();
        code.ConfirmCode = SentCode("77055550123");
        code.NextCommand.Execute(null);
        await VmHost.Until(() => host.Shown.OfType<CityViewModel>().Any());

        var city = host.Last<CityViewModel>();
        await VmHost.Until(() => city.Items?.Count > 0);
        city.SelectionChangedCommand.Execute(city.Items.First(c => c.Value == "Астана"));
        await VmHost.Until(() => host.Shown.OfType<MainViewModel>().Any());

        var customer = ShopServer.State.ByPhone("77055550123")!;
        Assert.Equal(("Ерлан", "erlan@example.kz", "Астана"), (customer.Name, customer.Email, customer.City));
        Assert.Equal(customer.Id, AppSettings.CustomerId);
    }
}
