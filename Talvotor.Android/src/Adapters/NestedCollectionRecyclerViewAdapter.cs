/*
 * Shows a list of groups as one flat list: ItemsSource is read as a list of lists, and ItemCount
 * is the total of all group sizes. GetItem walks the groups to turn a flat position into one inner
 * item. GetViewPosition turns a group index into the flat position of that group's first item. A
 * source of any other type yields zero items and null lookups.
 */
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace Talvotor.Android.Adapters;

public class NestedCollectionRecyclerViewAdapter<TItem> : MvxRecyclerAdapter
{
    /// <summary>
    /// Any source that isn't an IList of List&lt;TItem&gt; gives null here, so the adapter behaves
    /// as empty.
    /// </summary>
    private IList<List<TItem>>? Items
    {
        get => ItemsSource as IList<List<TItem>>;
    }

    public override int ItemCount
    {
        get
        {
            var items = Items;
            if (items is null)
            {
                return 0;
            }

            return items.Sum(item => item.Count);
        }
    }

    /// <summary>
    /// Constructor for new instance
    /// </summary>
    public NestedCollectionRecyclerViewAdapter(IMvxAndroidBindingContext mvxBindingContext) : base(mvxBindingContext)
    {
    }

    public NestedCollectionRecyclerViewAdapter(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    public override object? GetItem(int viewPosition)
    {
        if (Items is not { } items)
        {
            return null;
        }

        var groupIndex = 0;
        var currentIndex = 0;
        // Whole groups are skipped while they end before the position; otherwise their items are
        // counted one by one. For groups of sizes 3 and 2, position 4 skips the first group and
        // returns the second item of the second. A position at or past the total returns null.
        while (groupIndex < Items.Count)
        {
            var group = items[groupIndex];
            var count = group.Count;
            if (currentIndex + count < viewPosition)
            {
                currentIndex += count;
            }
            else
            {
                for (var itemIndex = 0; itemIndex < count; itemIndex++)
                {
                    if (currentIndex == viewPosition)
                    {
                        return group[itemIndex];
                    }
                    currentIndex++;
                }
            }

            groupIndex++;
        }

        return null;
    }

    protected override int GetViewPosition(int itemsSourcePosition)
    {
        if (Items is not { } items)
        {
            return itemsSourcePosition;
        }

        // Sums the sizes of the groups before the given index; for sizes 3 and 2, group 1 starts
        // at 3, and an index past the end gives the total, 5.
        int itemIndex = 0;
        for (int i = 0; i < items.Count; i++)
        {
            if (i == itemsSourcePosition)
            {
                return itemIndex;
            }

            itemIndex += items[i].Count;
        }

        return itemIndex;
    }
}
