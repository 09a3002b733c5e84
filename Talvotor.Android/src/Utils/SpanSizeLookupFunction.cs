using AndroidX.RecyclerView.Widget;

namespace Talvotor.Android.Utils;

/// <summary>
/// Span size of each grid position, as the function gives it.
/// </summary>
public class SpanSizeLookupFunction(Func<int, int> spanSize) : GridLayoutManager.SpanSizeLookup
{
    public override int GetSpanSize(int position) => spanSize(position);
}
