/*
 * Wraps an MvvmCross recycler adapter so that an optional header row sits before the bound items
 * and an optional footer row after them, both inflated from layout resource ids. Those ids double
 * as view types. OnCreateViewHolder uses them to build the special holders, and OnBindViewHolder
 * gives those holders the adapter's own DataContext. Item positions are shifted by one whenever a
 * header is in use, both for binding and for the range notifications sent on collection changes.
 * When an incremental-loading view model is supplied, GetItem runs its load-more command once the
 * requested position reaches the last item.
 */
using Android.Views;
using Talvotor.Core.ViewModels.Base;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using AndroidX.RecyclerView.Widget;
using System.Collections.Specialized;

namespace Talvotor.Android.Adapters;

public class HeaderFooterRecyclerAdapter : MvxRecyclerAdapter
{
    /// <summary>
    /// Optional view model for incremental loading; while it is null, GetItem never triggers
    /// loading more.
    /// </summary>
    private IIncrementalLoadingViewModel? refreshVM;

    private const int LoadMoreOffset = 1;

    public bool UseHeader { get; set; }

    public bool ShowFooterWhenEmpty { get; set; } = true;

    public bool ShowHeaderWhenEmpty { get; set; } = true;

    public bool UseFooter { get; set; }

    public Action<RecyclerView.ViewHolder, int>? ItemViewHolderBinder { get; set; }

    public Func<ViewGroup, int, RecyclerView.ViewHolder>? ItemViewHolderCreator { get; set; }

    public TuneHolderDelegate? TuneHolderOnBind { get; set; }

    public delegate void TuneHolderDelegate(RecyclerView.ViewHolder viewHolder, int position);

    /// <summary>
    /// The value -1 means no header layout; a valid id is both the layout inflated and the header's
    /// view type.
    /// </summary>
    private int headerLayout = -1;
    public int HeaderLayout
    {
        get => headerLayout;
        // Negative values are ignored, so the setter can switch UseHeader on but never off.
        set
        {
            if (value >= 0)
            {
                UseHeader = true;
                headerLayout = value;
            }
        }
    }

    private int footerLayout = -1;
    public int FooterLayout
    {
        get => footerLayout;
        // As with the header, a negative value leaves both the layout and UseFooter unchanged.
        set
        {
            if (value >= 0)
            {
                UseFooter = true;
                footerLayout = value;
            }
        }
    }

    public override System.Collections.IEnumerable ItemsSource
    {
        get { return base.ItemsSource; }
        set
        {
            // ItemsChanged fires only after the base has taken the new source, so handlers read
            // the updated ItemsSource.
            base.ItemsSource = value;
            ItemsChanged?.Invoke();
        }
    }

    public Action<MvxRecyclerViewHolder>? TuneHeaderView { get; set; }

    public Action<MvxRecyclerViewHolder>? TuneFooterView { get; set; }

    public Action? ItemsChanged { get; set; }

    #region Constructors

    /// <summary>
    /// Delegates layout handling to the three-argument constructor, then keeps the view model that
    /// drives load-more in GetItem.
    /// </summary>
    public HeaderFooterRecyclerAdapter(IMvxBindingContext bindingContext,
        int headerLayout = -1,
        int footerLayout = -1,
        IIncrementalLoadingViewModel? vm = null)
        : this(bindingContext, headerLayout, footerLayout)
    {
        refreshVM = vm;
    }

    public HeaderFooterRecyclerAdapter(IMvxBindingContext bindingContext,
        int headerLayout = -1,
        int footerLayout = -1)
        : this(bindingContext)
    {
        // Only non-negative ids reach the setters, which also turn UseHeader or UseFooter on; the
        // default -1 leaves both off.
        if (headerLayout > -1)
        {
            HeaderLayout = headerLayout;
        }

        if (footerLayout > -1)
        {
            FooterLayout = footerLayout;
        }
    }

    public HeaderFooterRecyclerAdapter(IMvxBindingContext bindingContext) : base((IMvxAndroidBindingContext) bindingContext)
    {
    }

    #endregion

    protected virtual bool IsHeaderPosition(int position)
    {
        // UseHeader is checked by the callers; an empty list with ShowHeaderWhenEmpty false has no
        // header at position 0.
        return position == 0 && (ShowHeaderWhenEmpty || ItemsSource.Count() > 0);
    }

    protected virtual bool IsFooterPosition(int position)
    {
        // The footer follows every item and the header if shown; with 5 items and a header the
        // footer sits at position 6, and with 5 items and no header at position 5.
        return position == (ItemsSource.Count() + (UseHeader && (ShowHeaderWhenEmpty || ItemsSource.Count() > 0) ? 1 : 0));
    }

    public override int ItemCount
    {
        get
        {
            // With 5 items and both extras on the result is 7; with no items, ShowFooterWhenEmpty
            // true and ShowHeaderWhenEmpty false, only the footer counts and the result is 1.
            int result = ItemsSource.Count();
            if (result > 0)
            {
                result += (UseFooter ? 1 : 0) + (UseHeader ? 1 : 0);
            }
            else
            {
                if (ShowFooterWhenEmpty)
                {
                    result += UseFooter ? 1 : 0;
                }

                if (ShowHeaderWhenEmpty) 
                { 
                    result += UseHeader ? 1 : 0;
                }
            }
            return result;
        }
    }

    public override int GetItemViewType(int position)
    {
        // Header and footer rows report their layout id as view type, which OnCreateViewHolder
        // matches against.
        if ((UseHeader) && IsHeaderPosition(position))
            return HeaderLayout;

        if ((UseFooter) && IsFooterPosition(position))
            return FooterLayout;

        // Item rows ask the base with the header slot removed, so view position 1 maps to source
        // position 0 when a header is used.
        return base.GetItemViewType(position - (UseHeader ? 1 : 0));
    }

    public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs ev)
    {
        try
        {
            switch (ev.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // If the first new element is itself a sequence, it is treated as a batch: the
                    // insert starts at the view position of the batch's first element and spans
                    // the batch's length.
                    var collection = ev.NewItems[0] as IEnumerable<object>;
                    if (collection != null)
                    {
                        var firstItem = collection.FirstOrDefault();
                        var viewPosition = GetViewPosition(firstItem);
                        NotifyItemRangeInserted(viewPosition, collection.Count());
                    }
                    else 
                        NotifyItemRangeInserted(GetViewPosition(ev.NewStartingIndex), ev.NewItems!.Count);
                    break;
                case NotifyCollectionChangedAction.Move:
                    // A move is reported one item at a time, each old and new source index shifted
                    // past the header.
                    for (var i = 0; i < ev.NewItems.Count; i++)
                    {
                        NotifyItemMoved(GetViewPosition(ev.OldStartingIndex + i), GetViewPosition(ev.NewStartingIndex + i));
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // Replace and Remove shift only the start index; the count is the number of
                    // changed items.
                    NotifyItemRangeChanged(GetViewPosition(ev.NewStartingIndex), ev.NewItems!.Count);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    NotifyItemRangeRemoved(GetViewPosition(ev.OldStartingIndex), ev.OldItems!.Count);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    NotifyDataSetChanged();
                    break;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
        // Header and footer holders bind to the adapter's whole DataContext rather than to an
        // item.
        if (UseHeader && holder is HeaderViewHolder)
        {
            ((IMvxRecyclerViewHolder)holder).DataContext = BindingContext!.DataContext;
        }
        else if (UseFooter && holder is FooterViewHolder)
        {
            ((IMvxRecyclerViewHolder)holder).DataContext = BindingContext!.DataContext;
        }
        else
        {
            if (this.ItemViewHolderBinder == null)
            {
                // A custom ItemViewHolderBinder, when set, replaces base binding but receives the
                // same header-shifted position.
                base.OnBindViewHolder(holder, position - (UseHeader ? 1 : 0));
            }
            else
            {
                this.ItemViewHolderBinder(holder, position - (UseHeader ? 1 : 0));
            }
        }

        // Unlike the binders above, TuneHolderOnBind gets the raw adapter position, header
        // included.
        TuneHolderOnBind?.Invoke(holder, position);
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        // The footer is checked before the header, so if both used the same layout id every such
        // row would get a footer holder.
        if (UseFooter && (viewType == footerLayout))
            return CreateFooterViewHolder(parent, viewType);

        if (UseHeader && (viewType == headerLayout))
            return CreateHeaderViewHolder(parent, viewType);

        return (ItemViewHolderCreator == null) ? base.OnCreateViewHolder(parent, viewType) : ItemViewHolderCreator(parent, viewType);
    }

    protected virtual RecyclerView.ViewHolder CreateFooterViewHolder(ViewGroup parent, int viewType)
    {
        // Each holder gets its own binding context that shares the adapter's layout inflater;
        // attachToRoot is false because the RecyclerView attaches the view.
        MvxAndroidBindingContext bindingContext = new MvxAndroidBindingContext(parent.Context,
            base.BindingContext!.LayoutInflaterHolder);
        var viewHolder = new FooterViewHolder(bindingContext.BindingInflate(viewType, parent, false), bindingContext);
        TuneFooterView?.Invoke(viewHolder);
        return viewHolder;
    }

    protected virtual RecyclerView.ViewHolder CreateHeaderViewHolder(ViewGroup parent, int viewType)
    {
        MvxAndroidBindingContext bindingContext = new MvxAndroidBindingContext(parent.Context,
            base.BindingContext!.LayoutInflaterHolder);
        var viewHolder = new HeaderViewHolder(bindingContext.BindingInflate(viewType, parent, false), bindingContext);
        TuneHeaderView?.Invoke(viewHolder);
        return viewHolder;
    }

    /// <summary>
    /// The base finds the item's source position and shifts it through the overload below, so the
    /// header slot is added once and the range notifications above land on the shifted rows.
    /// </summary>
    protected override int GetViewPosition(object item)
    {
        return base.GetViewPosition(item);
    }

    protected override int GetViewPosition(int itemsSourcePosition)
    {
        // With a header, source position 0 becomes view position 1; without one it is unchanged.
        return base.GetViewPosition(itemsSourcePosition) + (UseHeader ? 1 : 0);
    }

    public override object? GetItem(int viewPosition)
    {
        if (refreshVM is not null)
        {
            // With 20 items, a request for position 19 or later runs LoadMoreCommand while
            // CanLoadMore holds and the command can execute.
            if (viewPosition >= ItemsSource.Count() - 1 && refreshVM.CanLoadMore)
            {
                if (refreshVM.LoadMoreCommand?.CanExecute() ?? false)
                {
                    refreshVM.LoadMoreCommand?.Execute();
                }
            }
        }

        return base.GetItem(viewPosition);
    }

    /// <summary>
    /// The holder type is what OnBindViewHolder tests to tell footer rows from item rows.
    /// </summary>
    protected class FooterViewHolder : MvxRecyclerViewHolder
    {
        public FooterViewHolder(View itemView, IMvxAndroidBindingContext bindingContext)
            : base(itemView, bindingContext)
        {
        }
    }

    protected class HeaderViewHolder : MvxRecyclerViewHolder
    {
        public HeaderViewHolder(View itemView, IMvxAndroidBindingContext bindingContext)
            : base(itemView, bindingContext)
        {
        }
    }
}
