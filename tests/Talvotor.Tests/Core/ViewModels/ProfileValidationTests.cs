/*
 * Checks, row by row, which phone numbers enable Next on the profile and registration screens and
 * which emails let an order be confirmed. The view models come straight from the container without
 * navigation, and each row sets only the properties that gate the flag under test.
 */
using Talvotor.Core.ViewModels.Basket;
using Talvotor.Core.ViewModels.Cabinet;
using Talvotor.Core.ViewModels.Cabinet.Register;

namespace Talvotor.Tests.Core.ViewModels;

[Collection("ApiSettings")]
public class ProfileValidationTests
{
    private readonly VmHost _host = new();

    /// <summary>
    /// The rows show that the two screens differ: bare digits satisfy the profile but not
    /// registration, while a number cut short satisfies neither.
    /// </summary>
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
        // The order is prepared and given a name and a phone first, so the email is the only input
        // that can block confirmation.
        order.Prepare(new() { Address = "ул. Абая 1" });
        order.Name = "Айгерим";
        order.Phone = "+ 7 (701) 123-45-67";

        order.Email = email;

        Assert.Equal((valid, valid), (order.EmailValid, order.ConfirmOrderCommand.CanExecute(null)));
    }
}
