/*
 * Keeps its own copy of ItemsSource, so items bound before an adapter exists reach the adapter
 * once it is set; the item template is read from the layout once and handed on the same way.
 */
using System.Collections;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using AndroidX.ViewPager.Widget;
using MvvmCross.Platforms.Android.Binding.Views;

namespace Talvotor.Android.Controls.BindableViewPager
{
    /// <summary>
    /// Pager of bound item views: ItemsSource (bound in the layout) and the MvxItemTemplate of the layout go to its
    /// BindableViewPagerAdapter, also when the adapter is set later. PageSelectedCommand gets each page selected.
    /// </summary>
    public class BindableViewPager : ViewPager
    {
        private readonly int _itemTemplateId;
        /// <summary>
        /// Held here as well as in the adapter, so a value bound while Adapter is null is not lost.
        /// </summary>
        private IEnumerable? _itemsSource;

        public BindableViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _itemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            PageSelected += (_, e) =>
            {
                // A null command, or one that refuses the position, leaves the page selection
                // unhandled.
                if (PageSelectedCommand?.CanExecute(e.Position) == true)
                    PageSelectedCommand.Execute(e.Position);
            };
        }

        public ICommand? PageSelectedCommand { get; set; }

        public int CurrentPageIndex
        {
            get => CurrentItem;
            set => SetCurrentItem(value, true);
        }

        public IEnumerable? ItemsSource
        {
            get => _itemsSource;
            set
            {
                _itemsSource = value;
                // An adapter of another type reads as null here and gets no items.
                if (Adapter != null)
                    Adapter.ItemsSource = value;
            }
        }

        public new BindableViewPagerAdapter? Adapter
        {
            get => base.Adapter as BindableViewPagerAdapter;
            set
            {
                // Setting null detaches the adapter but keeps the stored items.
                if (value != null)
                {
                    // Given before the pager takes the adapter, so it holds the template and items
                    // from the start.
                    value.ItemTemplateId = _itemTemplateId;
                    value.ItemsSource = _itemsSource;
                }
                base.Adapter = value;
            }
        }
    }
}
