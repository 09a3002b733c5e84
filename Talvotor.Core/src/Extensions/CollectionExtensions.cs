/*
 * Small helpers for sequences and MvvmCross observable collections.
 */
using MvvmCross.ViewModels;

namespace Talvotor.Core.Extensions;

public static class CollectionExtensions
{
    /// <summary>
    /// Null counts as empty; Any stops at the first element.
    /// </summary>
    public static bool IsNullOrEmpty<T>(this IEnumerable<T>? self) => self == null || !self.Any();

    public static void ForEach<T>(this IEnumerable<T> self, Action<T> action)
    {
        foreach (var item in self)
        {
            action(item);
        }
    }

    /// <summary>
    /// Copies the items into a new observable collection.
    /// </summary>
    public static MvxObservableCollection<T> ToMvxObservableCollection<T>(this IEnumerable<T> self) => new(self);
}
