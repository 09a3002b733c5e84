using System.Collections;
using Android.Content;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using MvvmCross.Binding.BindingContext;
using Object = Java.Lang.Object;

namespace Talvotor.Android.Controls.BindableViewPager
{
    /// <summary>
    /// Pager adapter with one fragment a page: FragmentCreator makes the fragment for a position and its item,
    /// TitleForPosition names the page. The fragments are added to the given fragment manager in the pager.
    /// </summary>
    public class BindablePagerAdapter : PagerAdapter
    {
        private readonly FragmentManager _fragmentManager;
        private IEnumerable? _itemsSource;

        public BindablePagerAdapter(Context context, IMvxBindingContext bindingContext, FragmentManager fragmentManager)
        {
            Context = context;
            BindingContext = bindingContext;
            _fragmentManager = fragmentManager;
        }

        public Context Context { get; }

        public IMvxBindingContext BindingContext { get; }

        public event Func<int, string>? TitleForPosition;

        public event Func<int, object, Fragment?>? FragmentCreator;

        public IEnumerable? ItemsSource
        {
            get => _itemsSource;
            set
            {
                _itemsSource = value;
                NotifyDataSetChanged();
            }
        }

        public override int Count => _itemsSource?.Cast<object>().Count() ?? 0;

        public override Java.Lang.ICharSequence? GetPageTitleFormatted(int position)
            => new Java.Lang.String(TitleForPosition?.Invoke(position) ?? string.Empty);

        public override Object InstantiateItem(ViewGroup container, int position)
        {
            var fragment = FragmentCreator!.Invoke(position, _itemsSource!.Cast<object>().ElementAt(position))!;
            _fragmentManager.BeginTransaction().Add(container.Id, fragment).CommitAllowingStateLoss();
            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Object @object)
        {
            _fragmentManager.BeginTransaction().Remove((Fragment)@object).CommitAllowingStateLoss();
        }

        public override bool IsViewFromObject(View view, Object @object) => ((Fragment)@object).View == view;

        /// <summary>
        /// The pages are made again on each change of the items.
        /// </summary>
        public override int GetItemPosition(Object @object) => PositionNone;
    }
}
