// Stand-in for MvvmCross's Android part (not served here): the bound RecyclerView, its adapter (one item view per element of ItemsSource, inflated from the item template and bound to the element) and view holder, and item template selectors.
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.DroidX.RecyclerView.Model;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.WeakSubscription;
using AndroidRecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace MvvmCross.DroidX.RecyclerView.ItemTemplates
{
    public interface IMvxTemplateSelector
    {
        int GetItemViewType(object? forItemObject);

        int GetItemLayoutId(int fromViewType);
    }

    /// <summary>
    /// One template for every item: its layout id is the view type too.
    /// </summary>
    public class MvxDefaultTemplateSelector : IMvxTemplateSelector
    {
        public MvxDefaultTemplateSelector()
        {
        }

        public MvxDefaultTemplateSelector(int itemTemplateId) => ItemTemplateId = itemTemplateId;

        public int ItemTemplateId { get; set; }

        public int GetItemViewType(object? forItemObject) => ItemTemplateId;

        public int GetItemLayoutId(int fromViewType) => ItemTemplateId;
    }
}

namespace MvvmCross.DroidX.RecyclerView.Model
{
    public class MvxViewHolderBoundEventArgs
    {
        public MvxViewHolderBoundEventArgs(int itemPosition, object? dataContext, AndroidRecyclerView.ViewHolder holder)
        {
            ItemPosition = itemPosition;
            DataContext = dataContext;
            Holder = holder;
        }

        public int ItemPosition { get; }

        public object? DataContext { get; }

        public AndroidRecyclerView.ViewHolder Holder { get; }
    }
}

namespace MvvmCross.DroidX.RecyclerView
{
    public interface IMvxRecyclerViewHolder : IMvxBindingContextOwner
    {
        object? DataContext { get; set; }

        ICommand? Click { get; set; }

        int Id { get; set; }
    }

    /// <summary>
    /// Holds one item's view and binding context; a tap on the item view runs Click with the item.
    /// </summary>
    public class MvxRecyclerViewHolder : AndroidRecyclerView.ViewHolder, IMvxRecyclerViewHolder
    {
        public MvxRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView)
        {
            BindingContext = context;
            itemView.Click += OnItemViewClick;
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object? DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public ICommand? Click { get; set; }

        public int Id { get; set; } = -1;

        /// <summary>
        /// Only a tap is wired here. In MvvmCross the holder also has a LongClick command that runs
        /// on a long press, and the adapter has an ItemLongClick that it passes to each holder;
        /// this stub has neither.
        /// </summary>
        void OnItemViewClick(object? sender, EventArgs e)
        {
            if (Click?.CanExecute(DataContext) == true)
                Click.Execute(DataContext);
        }
    }

    public class MvxRecyclerAdapter : AndroidRecyclerView.Adapter
    {
        IEnumerable? _itemsSource;
        IDisposable? _subscription;
        ICommand? _itemClick;

        public MvxRecyclerAdapter(IMvxAndroidBindingContext? bindingContext) => BindingContext = bindingContext;

        public MvxRecyclerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The context the item contexts take their layout inflater from.
        /// </summary>
        protected IMvxAndroidBindingContext? BindingContext { get; }

        public IMvxTemplateSelector? ItemTemplateSelector { get; set; }

        public ICommand? ItemClick
        {
            get => _itemClick;
            set
            {
                if (ReferenceEquals(_itemClick, value))
                    return;
                _itemClick = value;
                NotifyDataSetChanged();
            }
        }

        public event Action<MvxViewHolderBoundEventArgs>? MvxViewHolderBound;

        public virtual IEnumerable? ItemsSource
        {
            get => _itemsSource;
            set => SetItemsSource(value);
        }

        protected virtual void SetItemsSource(IEnumerable? value)
        {
            if (ReferenceEquals(_itemsSource, value))
                return;
            _subscription?.Dispose();
            _subscription = null;
            _itemsSource = value;
            if (value is INotifyCollectionChanged observable)
                _subscription = observable.WeakSubscribe(OnItemsSourceCollectionChanged);
            NotifyDataSetChanged();
        }

        void OnItemsSourceCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e) => NotifyDataSetChanged(e);

        public override int ItemCount => _itemsSource.Count();

        public virtual object? GetItem(int viewPosition) => _itemsSource?.ElementAt(viewPosition);

        public override int GetItemViewType(int position)
            => (ItemTemplateSelector ?? throw new InvalidOperationException("The adapter has no item template (MvxItemTemplate or ItemTemplateSelector)"))
                .GetItemViewType(GetItem(position));

        public override AndroidRecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemBindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext?.LayoutInflaterHolder);
            return new MvxRecyclerViewHolder(InflateViewForHolder(parent, viewType, itemBindingContext), itemBindingContext);
        }

        protected virtual View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
            => bindingContext.BindingInflate(ItemTemplateSelector!.GetItemLayoutId(viewType), parent, false);

        public override void OnBindViewHolder(AndroidRecyclerView.ViewHolder holder, int position)
        {
            var dataContext = GetItem(position);
            if (holder is IMvxRecyclerViewHolder mvxHolder)
            {
                mvxHolder.DataContext = dataContext;
                mvxHolder.Click = ItemClick;
                if (mvxHolder.Id == -1)
                    mvxHolder.Id = holder.ItemViewType;
            }
            OnMvxViewHolderBound(new MvxViewHolderBoundEventArgs(position, dataContext, holder));
        }

        protected virtual void OnMvxViewHolderBound(MvxViewHolderBoundEventArgs args) => MvxViewHolderBound?.Invoke(args);

        // The view position of an item goes through the view position of its source index.
        protected virtual int GetViewPosition(object? item) => GetViewPosition(_itemsSource?.GetPosition(item) ?? -1);

        protected virtual int GetViewPosition(int itemsSourcePosition) => itemsSourcePosition;

        /// <summary>
        /// Tells the list which rows a change of ItemsSource touched.
        /// </summary>
        public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    NotifyItemRangeInserted(GetViewPosition(e.NewStartingIndex), e.NewItems!.Count);
                    break;
                case NotifyCollectionChangedAction.Move:
                    for (var i = 0; i < e.NewItems!.Count; i++)
                        NotifyItemMoved(GetViewPosition(e.OldStartingIndex + i), GetViewPosition(e.NewStartingIndex + i));
                    break;
                case NotifyCollectionChangedAction.Replace:
                    NotifyItemRangeChanged(GetViewPosition(e.NewStartingIndex), e.NewItems!.Count);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    NotifyItemRangeRemoved(GetViewPosition(e.OldStartingIndex), e.OldItems!.Count);
                    break;
                default:
                    NotifyDataSetChanged();
                    break;
            }
        }
    }

    /// <summary>
    /// A RecyclerView whose adapter is an MvxRecyclerAdapter, made at once with the MvxItemTemplate layout; ItemsSource,
    /// the template and ItemClick are the adapter's, and pass to an adapter set later.
    /// </summary>
    public class MvxRecyclerView : AndroidRecyclerView
    {
        public MvxRecyclerView(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
            // Only the MvxItemTemplate attribute is read here, so ItemTemplateSelector stays null
            // when no template id is given. MvvmCross's MvxRecyclerView also reads an
            // MvxTemplateSelector attribute that names a selector type.
            var templateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            Adapter = new MvxRecyclerAdapter(MvxAndroidBindingContextHelpers.Current())
            {
                ItemTemplateSelector = templateId == 0 ? null : new MvxDefaultTemplateSelector(templateId),
            };
        }

        public new MvxRecyclerAdapter? Adapter
        {
            get => GetAdapter() as MvxRecyclerAdapter;
            set
            {
                var existing = Adapter;
                if (ReferenceEquals(existing, value))
                    return;
                if (existing != null && value != null)
                {
                    value.ItemTemplateSelector ??= existing.ItemTemplateSelector;
                    value.ItemClick ??= existing.ItemClick;
                    value.ItemsSource ??= existing.ItemsSource;
                }
                SetAdapter(value);
                if (existing != null)
                    existing.ItemsSource = null;
            }
        }

        public IEnumerable? ItemsSource
        {
            get => Adapter?.ItemsSource;
            set
            {
                if (Adapter != null)
                    Adapter.ItemsSource = value;
            }
        }

        public ICommand? ItemClick
        {
            get => Adapter?.ItemClick;
            set
            {
                if (Adapter != null)
                    Adapter.ItemClick = value;
            }
        }
    }
}
