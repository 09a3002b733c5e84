/*
 * Runs account flows end to end. Each test starts a host with JobServer.StartAsync whose view
 * models talk over HTTP, then navigates to a screen, drives its commands and waits with
 * VmHost.Until for the next screen to be shown or closed. Results on the server side are read back
 * from ShopServer.State, or from the customer object that Customers.SignIn returns, and the
 * signed-in identity is read from AppSettings. Customers.SentCode gives the confirmation code
 * issued for a number, so the code step can be completed.
 */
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
/// Registration, city, profile and settings, through the view models over HTTP to the server stand-in.
/// </summary>
[Collection("ApiSettings")]
public class AccountJobs
{
    [Fact]
    public async Task A_new_phone_registers_with_the_code_and_the_chosen_city()
    {
        var host = await JobServer.StartAsync();
        await host.Ioc.Resolve<INavigationService>().Navigate<ByPhoneEnterViewModel>();
        var enter = host.Last<ByPhoneEnterViewModel>();
        // The server doesn't know this number yet, so Next is expected to lead to registration.
        enter.PhoneNumber = "+ 7 (705) 555-01-23";
        enter.NextCommand.Execute(null);
        await VmHost.Until(() => host.Shown.OfType<RegisterViewModel>().Any());

        var register = host.Last<RegisterViewModel>();
        register.Name = "Ерлан";
        register.Email = "erlan@example.kz";
        register.NextCommand.Execute(null);
        await VmHost.Until(() => host.Shown.OfType<CodeEnterViewModel>().Any());
        var code = host.Last<CodeEnterViewModel>();
        // Here the code is looked up by the number's digits alone, without the formatting that the
        // phone field uses.
        code.ConfirmCode = Customers.SentCode("77055550123");
        code.NextCommand.Execute(null);
        await VmHost.Until(() => host.Shown.OfType<CityViewModel>().Any());

        var city = host.Last<CityViewModel>();
        // The city list loads asynchronously; a search started before the list arrives would
        // filter an empty list.
        await VmHost.Until(() => city.Items?.Count > 0);
        // The search only filters the list and submits nothing: registration ends with the city tapped.
        city.SearchText = "аст";
        city.SearchCommand.Execute(null);
        Assert.False(city.IsLoading);
        // Tapping the one remaining city completes registration and shows the main screen.
        city.SelectionChangedCommand.Execute(city.Items.Single());
        await VmHost.Until(() => host.Shown.OfType<MainViewModel>().Any());

        // The server is searched by the bare digits of the number.
        var customer = ShopServer.State.ByPhone("77055550123")!;
        Assert.Equal(("Ерлан", "erlan@example.kz", "Астана"), (customer.Name, customer.Email, customer.City));
        Assert.Equal(customer.Id, AppSettings.CustomerId);
    }

    [Fact]
    public async Task Profile_shows_the_customer_and_saves_the_edit_once_the_email_is_valid()
    {
        var host = await JobServer.StartAsync();
        var customer = Customers.SignIn(null);
        // Set before navigating so that the profile's first load already sees it.
        customer.Birthdate = new DateTime(1988, 7, 21);
        await host.Ioc.Resolve<INavigationService>().Navigate<FullProfileViewModel>();
        var profile = host.Last<FullProfileViewModel>();
        // Waits for the profile to load: the phone shown must equal the stored mobile and Next
        // must be enabled.
        await VmHost.Until(() => profile.PhoneNumber == customer.Mobile && profile.NextEnabled);
        // The birthdate is shown as day, month and four-digit year separated by dots.
        Assert.Equal("21.07.1988", profile.BirthdateText);

        // Next depends on EmailValid: turning it off disables Next, and turning it back on enables
        // Next again.
        profile.EmailValid = false;
        Assert.False(profile.NextEnabled);
        profile.EmailValid = true;
        profile.Surname = "Ахметов";
        profile.NextCommand.Execute(null);

        await VmHost.Until(() => host.Closed.Contains(profile));
        // Only the surname changes; the name, birthdate and city keep the values the signed-in
        // customer already had.
        Assert.Equal(("Тест", "Ахметов", new DateTime(1988, 7, 21), "Алматы"), (customer.Name, customer.Surname, customer.Birthdate, customer.City));
    }

    [Fact]
    public async Task A_new_phone_in_the_profile_is_confirmed_by_its_code()
    {
        var host = await JobServer.StartAsync();
        var customer = Customers.SignIn(null);
        await host.Ioc.Resolve<INavigationService>().Navigate<FullProfileViewModel>();
        var profile = host.Last<FullProfileViewModel>();
        await VmHost.Until(() => profile.NextEnabled);

        // The new number is built from the first and last two characters of the customer's Id, so
        // it depends on the signed-in customer.
        profile.PhoneNumber = "+ 7 (707) 000-" + customer.Id[..2] + "-" + customer.Id[^2..];
        profile.Surname = "Ахметов";
        profile.NextCommand.Execute(null);
        await VmHost.Until(() => host.Shown.OfType<CodeEnterViewModel>().Any());
        var code = host.Last<CodeEnterViewModel>();
        // A rejected code changes nothing.
        code.ConfirmCode = "000000";
        code.NextCommand.Execute(null);
        // The rejection shows up as a dialog call, and the surname is still unsaved at that point,
        // which shows the edit waits for a valid code.
        await VmHost.Until(() => host.Dialogs.Calls.Any());
        Assert.Null(customer.Surname);
        // SentCode is given the formatted number here, whereas registration passed bare digits.
        code.ConfirmCode = Customers.SentCode(profile.PhoneNumber);
        code.NextCommand.Execute(null);

        await VmHost.Until(() => host.Closed.Contains(code));
        // The stored mobile becomes the digits of the new number, and the app's current token is
        // among the customer's tokens.
        Assert.Equal((ShopState.Digits(profile.PhoneNumber), "Ахметов"), (customer.Mobile, customer.Surname));
        Assert.Contains(AppSettings.CustomerToken, customer.Tokens);
    }

    [Fact]
    public async Task Deleting_the_profile_after_yes_removes_the_customer_and_signs_out()
    {
        var host = await JobServer.StartAsync();
        var customer = Customers.SignIn(null);
        // Answers the confirmation dialog, looked up by method name, with yes so the deletion goes
        // ahead.
        host.Dialogs.On("TwoButtons", _ => true);
        await host.Ioc.Resolve<INavigationService>().Navigate<FullProfileViewModel>();

        host.Last<FullProfileViewModel>().DeleteProfileCommand.Execute(null);

        // Signing out shows as the stored token becoming empty; only after that is the server
        // checked.
        await VmHost.Until(() => string.IsNullOrEmpty(AppSettings.CustomerToken));
        Assert.Null(ShopServer.State.ById(customer.Id));
    }

    [Fact]
    public async Task Settings_save_a_switched_channel_and_the_city_chosen()
    {
        var host = await JobServer.StartAsync();
        var customer = Customers.SignIn(null);
        var navigation = host.Ioc.Resolve<INavigationService>();
        await navigation.Navigate<SettingsViewModel>();
        var settings = host.Last<SettingsViewModel>();
        // Waits for the settings to load with the SMS channel on before switching it off.
        await VmHost.Until(() => settings.SmsOn && !settings.IsLoading);

        // Setting the property alone triggers the save; the test then waits for options to appear
        // on the customer.
        settings.SmsOn = false;
        await VmHost.Until(() => customer.Options.Count > 0);
        // Turning SMS off clears both SMS options and leaves the email and push options on.
        Assert.Equal(new[] { false, false, true, true }, new[] { "ls_sms_ballance", "ls_sms_offers", "ls_email_offers", "ls_push_offers" }.Select(k => customer.Options[k]));

        settings.CityCommand.Execute(null);
        var city = host.Last<CityViewModel>();
        await VmHost.Until(() => city.Items?.Count > 0);
        city.SearchText = "кара";
        city.SearchCommand.Execute(null);
        city.SelectionChangedCommand.Execute(city.Items.Single());
        // Here Next confirms the city and closes the screen, unlike registration, where the tap
        // alone finished the flow.
        city.NextCommand.Execute(null);
        await VmHost.Until(() => host.Closed.Contains(city));
        // Calling ViewAppearing by hand makes the settings read the city again, as returning to
        // the screen would.
        settings.ViewAppearing();

        Assert.Equal(("Караганда", "Караганда"), (customer.City, settings.CityValue));
    }
}
