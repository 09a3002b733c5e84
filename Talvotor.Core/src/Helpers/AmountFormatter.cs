using System.Globalization;

namespace Talvotor.Core.Helpers;

public static class AmountFormatter
{
    private static readonly CultureInfo s_culture = CultureInfo.GetCultureInfo("ru-RU");

    /// <summary>
    /// Amount in tenge with digit groups, e.g. 12345.5 gives "12 345,5 ₸".
    /// </summary>
    public static string FormatAmount(decimal amount) => $"{amount.ToString("#,0.##", s_culture)} ₸";
}
