using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using View = Android.Views.View;

namespace Talvotor.Android.Decorators;

/// <summary>
/// Spaces the item rows of a list by spacingPx on the sides and below, and above the first item;
/// the header and footer rows, when the adapter has them, span the list with no spacing.
/// </summary>
public class HeaderFooterItemDecoration(int spacingPx, bool hasHeader, bool hasFooter) : RecyclerView.ItemDecoration
{
    public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
    {
        var position = parent.GetChildAdapterPosition(view);
        if (position == RecyclerView.NoPosition
            || (hasHeader && position == 0)
            || (hasFooter && position == state.ItemCount - 1))
        {
            outRect.Set(0, 0, 0, 0);
            return;
        }

        var firstItemPosition = hasHeader ? 1 : 0;
        outRect.Set(spacingPx, position == firstItemPosition ? spacingPx : 0, spacingPx, spacingPx);
    }
}
