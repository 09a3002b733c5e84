// Test helper: signs the app in as a customer of the server stand-in, with a token the server holds; reads the codes it sent.
using Talvotor.Core;
using Talvotor.Server;

namespace Talvotor.Tests.Jobs;

internal static class Customers
{
    public const string SeededId = "100001";

    /// <summary>
    /// Signs in as the seeded customer (phone 77011234567: history, coupons, profile), or as a new one with no data
    /// when id is null; the profile is kept in the settings as sign-in keeps it.
    /// </summary>
    public static ShopCustomer SignIn(string? id = SeededId)
    {
        var state = ShopServer.State;
        lock (state)
        {
            var customer = state.ById(id);
            if (customer == null)
            {
                var newId = state.NextId().ToString();
                customer = new ShopCustomer { Id = newId, Mobile = "77050" + newId, Name = "Тест", City = "Алматы", CardOrdinal = 9, NextSpin = DateTime.Now };
                state.Customers.Add(customer);
            }
            var token = Guid.NewGuid().ToString("N");
            customer.Tokens.Add(token);
            AppSettings.CustomerId = customer.Id;
            AppSettings.CustomerToken = token;
            (AppSettings.UsersName, AppSettings.UsersSurname, AppSettings.UsersEmail, AppSettings.UsersPhone, AppSettings.UsersCity) =
                (customer.Name, customer.Surname, customer.Email, customer.Mobile, customer.City);
            return customer;
        }
    }

    /// <summary>
    /// The last code the server sent by SMS to the phone.
    /// </summary>
    public static string SentCode(string phone)
    {
        lock (ShopServer.State)
        {
            return ShopServer.State.Codes[ShopState.Digits(phone)];
        }
    }
}
