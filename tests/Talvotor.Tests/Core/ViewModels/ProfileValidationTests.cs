using Talvotor.API.Models.Cabinet;
using Talvotor.Core;
using Talvotor.Core.Services.Cabinet;
using Talvotor.Core.ViewModels.Basket;
using Talvotor.Core.ViewModels.Cabinet;
using Talvotor.Core.ViewModels.Cabinet.Enter;
using Talvotor.Core.ViewModels.Cabinet.Register;

namespace Talvotor.Tests.Core.ViewModels;

[Collection("ApiSettings")]
public class ProfileValidationTests
{
    private readonly VmHost _host = new();

    [Theory]
    [InlineData("+ 7 (701) 123-45-67", true, true)]
    [InlineData("77011234567", true, false)]
    [InlineData("+ 7 (701) 123-45", false, false)]
    public void Next_needs_a_complete_phone(string phone, bool profileNext, bool registerNext)
    {
        var profile = _host.Ioc.IoCConstruct<FullProfileViewModel>();
        var register = _host.Ioc.IoCConstruct<RegisterViewModel>();

        profile.Name = register.Name = "Айгерим";
        profile.PhoneNumber = register.PhoneNumber = phone;

        Assert.Equal((profileNext, registerNext), (profile.NextEnabled, register.NextEnabled));
    }

    [Theory]
    [InlineData("", true)]
    [InlineData("aigerim@mail.kz", true)]
    [InlineData("aigerim@mail", false)]
    [InlineData("aigerim mail.kz", false)]
    public void An_entered_email_must_be_valid_to_order(string email, bool valid)
    {
        var order = _host.Ioc.IoCConstruct<BasketOrderViewModel>();
        order.Prepare(new() { Address = "ул. Абая 1" });
        order.Name = "Айгерим";
        order.Phone = "+ 7 (701) 123-45-67";

        order.Email = email;

        Assert.Equal((valid, valid), (order.EmailValid, order.ConfirmOrderCommand.CanExecute(null)));
    }

    [Fact]
    public async Task Profile_is_filled_from_the_server_and_saved_with_its_birth_date_unless_the_phone_changes()
    {
        AppSettings.CustomerToken = "token";
        var cabinet = _host.Replace<ICabinetVmService>()
            .On(nameof(ICabinetVmService.Info), _ => new CustomerInfo { Name = "Айгерим", Mobile = "77011234567", Email = "aigerim@mail.kz", Birthdate = new DateTime(2000, 2, 3) })
            .On(nameof(ICabinetVmService.RegCodeSend), _ => true);
        var profile = _host.Ioc.IoCConstruct<FullProfileViewModel>();
        await profile.Initialize();
        Assert.Equal(("03.02.2000", true), (profile.BirthdateText, profile.NextEnabled));

        profile.EmailValid = false;
        Assert.False(profile.NextEnabled);
        profile.EmailValid = true;
        profile.NextCommand.Execute(null);

        await VmHost.Until(() => _host.Closed.Contains(profile));
        Assert.Equal(new DateTime(2000, 2, 3), DateTime.Parse((string)cabinet.Args(nameof(ICabinetVmService.Edit))[4]!, System.Globalization.CultureInfo.InvariantCulture));

        profile.PhoneNumber = "+ 7 (701) 765-43-21";
        profile.NextCommand.Execute(null);

        await VmHost.Until(() => _host.Shown.OfType<CodeEnterViewModel>().Any());
        Assert.Equal("77017654321", cabinet.Args(nameof(ICabinetVmService.RegCodeSend))[0]);
    }
}
