// Stand-in for MvvmCross's Android part (not served here): the Android binding context, whose BindingInflate builds a layout and binds each view's MvxBind text to the data context, and the bound item views (MvxListItemView, MvxLinearLayout).
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Parse;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.WeakSubscription;

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    public interface IMvxLayoutInflaterHolder
    {
        LayoutInflater LayoutInflater { get; }
    }

    public class MvxSimpleLayoutInflaterHolder : IMvxLayoutInflaterHolder
    {
        public MvxSimpleLayoutInflaterHolder(LayoutInflater layoutInflater) => LayoutInflater = layoutInflater;

        public LayoutInflater LayoutInflater { get; }
    }

    public interface IMvxAndroidBindingContext : IMvxBindingContext
    {
        IMvxLayoutInflaterHolder? LayoutInflaterHolder { get; set; }

        /// <summary>
        /// Inflates the layout (attached to the group when one is given) and binds its views to this context.
        /// </summary>
        View BindingInflate(int resourceId, ViewGroup? viewGroup);

        View BindingInflate(int resourceId, ViewGroup? viewGroup, bool attachToRoot);
    }

    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        readonly Context? _context;

        public MvxAndroidBindingContext(Context? context, IMvxLayoutInflaterHolder? layoutInflaterHolder, object? source = null) : base(source)
        {
            _context = context;
            LayoutInflaterHolder = layoutInflaterHolder;
        }

        public IMvxLayoutInflaterHolder? LayoutInflaterHolder { get; set; }

        public View BindingInflate(int resourceId, ViewGroup? viewGroup) => BindingInflate(resourceId, viewGroup, viewGroup != null);

        public View BindingInflate(int resourceId, ViewGroup? viewGroup, bool attachToRoot)
        {
            var context = LayoutInflaterHolder?.LayoutInflater.Context ?? _context ?? viewGroup?.Context ?? global::Android.App.Application.Context;
            var inflater = new LayoutInflater(context);
            inflater.Factory2 = new BindingFactory(this, inflater);
            using (MvxAndroidBindingContextHelpers.Inflating(this))
                return inflater.Inflate(resourceId, viewGroup, attachToRoot);
        }

        // Creates each view as the inflater would, then binds it as its MvxBind attribute says.
        sealed class BindingFactory : Java.Lang.Object, LayoutInflater.IFactory2
        {
            readonly MvxAndroidBindingContext _bindingContext;
            readonly LayoutInflater _inflater;

            public BindingFactory(MvxAndroidBindingContext bindingContext, LayoutInflater inflater)
            {
                _bindingContext = bindingContext;
                _inflater = inflater;
            }

            public View? OnCreateView(View? parent, string name, Context context, IAttributeSet attrs)
            {
                var view = _inflater.CreateView(parent, name, context, attrs);
                if (attrs.GetAttributeValue(null, "MvxBind") is { } bind)
                    foreach (var description in MvxBindingDescriptionParser.Parse(bind))
                        _bindingContext.Bind(view, description);
                return view;
            }
        }
    }

    public static class MvxAndroidBindingContextHelpers
    {
        [ThreadStatic]
        static Stack<IMvxAndroidBindingContext>? _inflating;

        /// <summary>
        /// The binding context whose BindingInflate runs now (views made by it take it for their items), else null.
        /// </summary>
        public static IMvxAndroidBindingContext? Current() => _inflating is { Count: > 0 } stack ? stack.Peek() : null;

        internal static IDisposable Inflating(IMvxAndroidBindingContext context)
        {
            (_inflating ??= new Stack<IMvxAndroidBindingContext>()).Push(context);
            return new PopOnDispose();
        }

        sealed class PopOnDispose : IDisposable
        {
            public void Dispose() => _inflating!.Pop();
        }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup? viewGroup)
            => ((IMvxAndroidBindingContext)owner.BindingContext).BindingInflate(resourceId, viewGroup);

        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup? viewGroup, bool attachToRoot)
            => ((IMvxAndroidBindingContext)owner.BindingContext).BindingInflate(resourceId, viewGroup, attachToRoot);
    }
}

namespace MvvmCross.Platforms.Android.Binding.Views
{
    public static class MvxAttributeHelpers
    {
        /// <summary>
        /// The layout named by the view's MvxItemTemplate attribute ("@layout/name"), else 0.
        /// </summary>
        public static int ReadListItemTemplateId(Context? context, IAttributeSet? attrs)
            => attrs?.GetAttributeValue(null, "MvxItemTemplate") is { } template ? Resources.IdOf("Layout", template[(template.IndexOf('/') + 1)..]) : 0;
    }

    /// <summary>
    /// One item's view: the template inflated and bound to the item. Content is the view to show; it is not added to
    /// this view, and it keeps this view (and so the item's bindings) alive.
    /// </summary>
    public class MvxListItemView : FrameLayout, IMvxBindingContextOwner
    {
        static readonly ConditionalWeakTable<View, MvxListItemView> _owners = new();

        public MvxListItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object? dataContext, ViewGroup? parent, int templateId)
            : base(context)
        {
            var bindingContext = new MvxAndroidBindingContext(context, layoutInflaterHolder, dataContext);
            BindingContext = bindingContext;
            Content = bindingContext.BindingInflate(templateId, parent, false);
            _owners.AddOrUpdate(Content, this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public View Content { get; }
    }

    /// <summary>
    /// A linear layout with one bound item view (MvxItemTemplate) per element of ItemsSource, rebuilt when it changes.
    /// </summary>
    public class MvxLinearLayout : LinearLayout
    {
        IEnumerable? _itemsSource;
        IDisposable? _subscription;

        public MvxLinearLayout(Context? context, IAttributeSet? attrs) : base(context, attrs)
            => ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);

        public int ItemTemplateId { get; set; }

        public IEnumerable? ItemsSource
        {
            get => _itemsSource;
            set
            {
                if (ReferenceEquals(_itemsSource, value))
                    return;
                _subscription?.Dispose();
                _subscription = null;
                _itemsSource = value;
                if (value is INotifyCollectionChanged observable)
                    _subscription = observable.WeakSubscribe(OnItemsSourceChanged);
                Rebuild();
            }
        }

        void OnItemsSourceChanged(object? sender, NotifyCollectionChangedEventArgs e) => Rebuild();

        void Rebuild()
        {
            RemoveAllViews();
            if (_itemsSource == null)
                return;
            var inflaterHolder = new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(Context!));
            foreach (var item in _itemsSource)
            {
                AddView(new MvxListItemView(Context!, inflaterHolder, item, this, ItemTemplateId).Content);
            }
        }
    }
}
