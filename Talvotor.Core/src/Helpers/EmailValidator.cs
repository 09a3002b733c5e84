using System.Net.Mail;

namespace Talvotor.Core.Helpers;

public class EmailValidator
{
    /// <summary>
    /// Rejects addresses that MailAddress parses but rewrites, such as ones with display names, and
    /// hosts without a dot.
    /// </summary>
    public bool IsValidEmail(string email) =>
        MailAddress.TryCreate(email, out var address) && address.Address == email && address.Host.Contains('.');
}
