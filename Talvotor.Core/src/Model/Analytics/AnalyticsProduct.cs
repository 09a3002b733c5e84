/*
 * Analytics description of one product with up to three category levels, plus a check for category
 * lists that can't be used.
 */
using Talvotor.Core.Extensions;

namespace Talvotor.Core.Model.Analytics;

public class AnalyticsProduct
{
    /// <summary>
    /// Returns true when IsNullOrEmpty reports the list empty, or when the list holds an empty
    /// string or the fixed catch-all label.
    /// </summary>
    public static bool CategoriesMissing(List<string> categories)
    {
        if (!categories.IsNullOrEmpty())
        {
            return categories.IsNullOrEmpty() || categories.Any(c => c == string.Empty) || categories.Any(c => c == "Все товары");
        }
        return true;
    }

    public string Name { get; set; }
    public string Id { get; set; }
    public double Price { get; set; }
    /// <summary>
    /// Defaults to one unit.
    /// </summary>
    public double Quantity { get; set; } = 1;
    public string Category1 { get; set; }
    public string Category2 { get; set; }
    public string Category3 { get; set; }
    /// <summary>
    /// Joins all three levels even when some are null: "A", "B" and null give "A/B/".
    /// </summary>
    public string FullCategory => $"{Category1}/{Category2}/{Category3}";
    public string Context { get; set; }
    public string ContextData { get; set; }
}
