// Stand-in for AndroidX RecyclerView and ViewPager (Xamarin.AndroidX.RecyclerView, .ViewPager, .ViewPager2): nothing is drawn or scrolled, so every item or page is created and bound at once and kept as a child view; a data change rebuilds them.
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>
    /// RecyclerView builds every holder again, after removing all old children, whenever its
    /// adapter is set or the adapter calls any Notify method. ViewPager2 wraps one such
    /// RecyclerView and raises PageSelected only when the clamped page differs. ViewPager keeps one
    /// object per page from its PagerAdapter and destroys them all before it makes them again.
    /// Layout managers only store their constructor arguments, and decorations are only collected.
    /// </summary>
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;

        Adapter? _adapter;

        public RecyclerView(Context? context) : base(context)
        {
        }

        public RecyclerView(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }

        public Adapter? GetAdapter() => _adapter;

        public void SetAdapter(Adapter? adapter)
        {
            if (_adapter != null)
                _adapter.Changed -= Populate;
            _adapter = adapter;
            if (_adapter != null)
                _adapter.Changed += Populate;
            Populate();
        }

        // Nothing is laid out or scrolled here, so the layout manager and the pool of views are not needed.
        public void SetLayoutManager(LayoutManager? layout)
        {
        }

        public void SetRecycledViewPool(RecycledViewPool? pool)
        {
        }

        public List<ItemDecoration> ItemDecorations { get; } = new();

        public void AddItemDecoration(ItemDecoration decor) => ItemDecorations.Add(decor);

        internal List<ViewHolder> Holders { get; } = new();

        public int GetChildAdapterPosition(View child) => Holders.FirstOrDefault(h => h.ItemView == child)?.BindingAdapterPosition ?? NoPosition;

        void Populate()
        {
            RemoveAllViews();
            Holders.Clear();
            if (_adapter == null)
                return;
            for (var position = 0; position < _adapter.ItemCount; position++)
            {
                var viewType = _adapter.GetItemViewType(position);
                var holder = _adapter.OnCreateViewHolder(this, viewType);
                holder.ItemViewType = viewType;
                holder.BindingAdapterPosition = position;
                _adapter.OnBindViewHolder(holder, position);
                Holders.Add(holder);
                AddView(holder.ItemView);
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            protected Adapter()
            {
            }

            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            internal event Action? Changed;

            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual int GetItemViewType(int position) => 0;

            public void NotifyDataSetChanged() => Changed?.Invoke();

            /// <summary>
            /// The range arguments are ignored, and every Notify method rebuilds all holders. In
            /// RecyclerView, only the given range is rebound or moved.
            /// </summary>
            public void NotifyItemRangeChanged(int positionStart, int itemCount) => Changed?.Invoke();

            public void NotifyItemRangeInserted(int positionStart, int itemCount) => Changed?.Invoke();

            public void NotifyItemRangeRemoved(int positionStart, int itemCount) => Changed?.Invoke();

            public void NotifyItemMoved(int fromPosition, int toPosition) => Changed?.Invoke();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) => ItemView = itemView;

            public View ItemView { get; }

            public int ItemViewType { get; internal set; }

            public int BindingAdapterPosition { get; internal set; } = -1;
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }

        // Nothing is laid out here, so no offsets are asked for; a decoration answers when asked.
        public abstract class ItemDecoration : Java.Lang.Object
        {
            public virtual void GetItemOffsets(global::Android.Graphics.Rect outRect, View view, RecyclerView parent, State state) => outRect.Set(0, 0, 0, 0);
        }

        public class State : Java.Lang.Object
        {
            public int ItemCount { get; set; }
        }

        public class RecycledViewPool : Java.Lang.Object
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context? context) : this(context, Vertical, false)
        {
        }

        public LinearLayoutManager(Context? context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        public int Orientation { get; }

        public bool ReverseLayout { get; }
    }

    public class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager(Context? context, int spanCount) : base(context)
        {
            SpanCount = spanCount;
        }

        public int SpanCount { get; }

        // Nothing is laid out here, so no span size is asked.
        public void SetSpanSizeLookup(SpanSizeLookup? spanSizeLookup)
        {
        }

        public abstract class SpanSizeLookup : Java.Lang.Object
        {
            public abstract int GetSpanSize(int position);
        }

        public class LayoutParams : RecyclerView.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public const int Vertical = 1;

        public DividerItemDecoration(Context context, int orientation) => Orientation = orientation;

        public int Orientation { get; }
    }
}

namespace AndroidX.ViewPager2.Widget
{
    // Its pages are the items of a recycler view inside it, as on a device.
    public class ViewPager2 : ViewGroup
    {
        readonly RecyclerView.Widget.RecyclerView _recyclerView;
        int _currentItem;

        public ViewPager2(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
            _recyclerView = new RecyclerView.Widget.RecyclerView(context);
            AddView(_recyclerView);
        }

        public RecyclerView.Widget.RecyclerView.Adapter? Adapter
        {
            get => _recyclerView.GetAdapter();
            set => _recyclerView.SetAdapter(value);
        }

        public int CurrentItem
        {
            get => _currentItem;
            set => SetCurrentItem(value, false);
        }

        internal event Action<int>? PageSelected;

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            var count = Adapter?.ItemCount ?? 0;
            item = Math.Clamp(item, 0, Math.Max(count - 1, 0));
            if (item == _currentItem)
                return;
            _currentItem = item;
            PageSelected?.Invoke(item);
        }
    }
}

namespace AndroidX.ViewPager.Widget
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;

        protected PagerAdapter()
        {
        }

        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal event Action? Changed;

        public abstract int Count { get; }

        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new Java.Lang.UnsupportedOperationException("Required method instantiateItem was not overridden");

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => throw new Java.Lang.UnsupportedOperationException("Required method destroyItem was not overridden");

        /// <summary>
        /// This is never called here. ViewPager calls it on a data change to keep the pages that
        /// report PositionUnchanged, while this stub destroys and instantiates every page.
        /// </summary>
        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;

        public virtual Java.Lang.ICharSequence? GetPageTitleFormatted(int position) => null;

        public void NotifyDataSetChanged() => Changed?.Invoke();
    }

    // Every page is instantiated; a data change destroys and instantiates them again.
    public class ViewPager : ViewGroup
    {
        readonly List<Java.Lang.Object> _pages = new();
        PagerAdapter? _adapter;
        int _currentItem;

        public ViewPager(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }

        public PagerAdapter? Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter != null)
                    _adapter.Changed -= Populate;
                Clear();
                // When an adapter is replaced, ViewPager sets the current item back to 0. This
                // stub keeps the old value, which can then point past the end of the new adapter.
                _adapter = value;
                if (_adapter != null)
                    _adapter.Changed += Populate;
                Populate();
            }
        }

        public int CurrentItem
        {
            get => _currentItem;
            set => SetCurrentItem(value, true);
        }

        public event EventHandler<PageSelectedEventArgs>? PageSelected;

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            item = Math.Clamp(item, 0, Math.Max((_adapter?.Count ?? 0) - 1, 0));
            if (item == _currentItem)
                return;
            _currentItem = item;
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
        }

        void Clear()
        {
            for (var i = 0; i < _pages.Count; i++)
                _adapter!.DestroyItem(this, i, _pages[i]);
            _pages.Clear();
        }

        void Populate()
        {
            Clear();
            for (var i = 0; i < (_adapter?.Count ?? 0); i++)
                _pages.Add(_adapter!.InstantiateItem(this, i));
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) => Position = position;

            public int Position { get; }
        }
    }
}
