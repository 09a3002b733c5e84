using System.Globalization;

namespace Talvotor.Core.Extensions;

public static class StringExtensions
{
    /// <summary>
    /// Only the digits of the text, e.g. "+7 (701) 123-45-67" gives "77011234567".
    /// </summary>
    public static string AllNumbersFromString(this string value) => string.Concat(value.Where(char.IsDigit));

    public static string DateToString(this DateTime date) => date.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
}
