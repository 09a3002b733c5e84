/*
 * Feeds a ViewPager from a bindable item collection, inflating one MvvmCross list-item view per
 * page from ItemTemplateId with the item as its data context. When ItemsSource supports change
 * notification, setting it subscribes weakly to those events. Collection changes, a new source, or
 * a new positive template id all call NotifyDataSetChanged. Because GetItemPosition reports every
 * page as gone, each notification makes the pager destroy and re-create its pages from the current
 * items. Tapping a page runs ItemClick with that page's item when the command allows it.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Android.Content;
using Android.Views;
using AndroidX.ViewPager.Widget;
using MvvmCross.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.WeakSubscription;
using Object = Java.Lang.Object;
using View = Android.Views.View;

namespace Talvotor.Android.Controls.BindableViewPager
{
    public class BindableViewPagerAdapter : PagerAdapter
    {
        /// <summary>
        /// Runs on each newly created cell before its view gets the click listener and is added to
        /// the container, so callers can adjust it.
        /// </summary>
        public delegate void TuneCellDelegate(MvxListItemView cell);

        private IDisposable _subscription;
        private IEnumerable _itemsSource;
        private int _itemTemplateId;

        public TuneCellDelegate TuneCell { get; set; }

        /// <summary>
        /// A null source gives 0 pages.
        /// </summary>
        public override int Count => (_itemsSource?.Count()).GetValueOrDefault();

        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set => SetItemsSource(value);
        }

        protected ICommand _itemClick;
        public ICommand ItemClick
        {
            get => _itemClick;
            set
            {
                if (_itemClick == value) return;

                _itemClick = value;
            }
        }

        public int ItemTemplateId
        {
            get => _itemTemplateId;
            set
            {
                if (_itemTemplateId == value)
                    return;

                _itemTemplateId = value;
                // A zero or negative id is stored but does not trigger a refresh.
                if (_itemTemplateId > 0) NotifyDataSetChanged();
            }
        }

        public Context Context { get; }

        public IMvxBindingContext BindingContext { get; }

        public LayoutInflater LayoutInflater { get; }

        public BindableViewPagerAdapter() : this(global::Android.App.Application.Context, MvxAndroidBindingContextHelpers.Current())
        {
        }

        public BindableViewPagerAdapter(Context context) : this(context, MvxAndroidBindingContextHelpers.Current())
        {
        }

        public BindableViewPagerAdapter(Context context, IMvxBindingContext bindingContext)
        {
            BindingContext = bindingContext;
            Context = context;
            LayoutInflater = LayoutInflater.From(context);
        }

        /// <summary>
        /// Used when the runtime re-creates the managed wrapper from a Java handle; Context,
        /// BindingContext and LayoutInflater stay null on this path.
        /// </summary>
        protected BindableViewPagerAdapter(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        protected virtual void SetItemsSource(IEnumerable value)
        {
            if (_itemsSource == value) return;

            // The old subscription is disposed first, so a replaced collection no longer refreshes
            // this adapter.
            if (_subscription != null)
            {
                _subscription.Dispose();
                _subscription = null;
            }

            _itemsSource = value;

            if (_itemsSource is INotifyCollectionChanged newObservableCollection)
            {
                // The weak subscription keeps the collection from holding the adapter alive.
                _subscription = newObservableCollection.WeakSubscribe(OnItemsSourceCollectionChanged);
            }

            NotifyDataSetChanged();
        }

        protected virtual void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyDataSetChanged();
        }

        protected virtual void ExecuteCommandOnItem(ICommand command, object dataContext)
        {
            if (command is null) return;
            if (dataContext is null) return;
            // A null command, a null item or a refused CanExecute all skip the tap silently.
            if (!command.CanExecute(dataContext)) return;
            command.Execute(dataContext);
        }

        public override Object InstantiateItem(ViewGroup container, int position)
        {
            // The item is fetched by index, so position must lie within Count.
            var dataContext = GetRawItem(position);

            var cell = new MvxListItemView(Context, new MvxSimpleLayoutInflaterHolder(LayoutInflater), dataContext, container, ItemTemplateId);
            var view = cell.Content;

            TuneCell?.Invoke(cell);

            // The listener captures this page's item, but ItemClick is read at tap time, so a
            // replaced command also applies to pages already shown.
            view.SetOnClickListener(new BindableViewPagerClickListener(dataContext, @object =>
            {
                ExecuteCommandOnItem(ItemClick, @object);
            }));

            container.AddView(view);

            // The view itself serves as the page key, which is why IsViewFromObject compares by
            // reference.
            return view;
        }

        public override bool IsViewFromObject(View view, Object @object)
        {
            return view == @object;
        }

        public int GetDataContextPosition(object dataContext)
        {
            // Returns -1 when there is no source.
            return (ItemsSource?.GetPosition(dataContext)) ?? -1;
        }

        public object GetRawItem(int position)
        {
            return _itemsSource?.ElementAt(position);
        }

        public override void DestroyItem(ViewGroup container, int position, Object @object)
        {
            var view = (View)@object;

            container.RemoveView(view);
        }

        public override int GetItemPosition(Object @object)
        {
            // PositionNone marks every page as stale, so NotifyDataSetChanged rebuilds all pages.
            // For example, after an insert at index 0, the page at index 2 is re-created rather
            // than shifted.
            return PositionNone;
        }
    }
}
