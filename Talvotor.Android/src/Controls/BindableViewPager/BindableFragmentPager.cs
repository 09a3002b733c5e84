using System.Collections;
using Android.Content;
using Android.Util;
using AndroidX.ViewPager.Widget;

namespace Talvotor.Android.Controls.BindableViewPager
{
    /// <summary>
    /// Pager of fragments made by a BindablePagerAdapter; its page index can be bound.
    /// </summary>
    public class BindableFragmentPager : ViewPager
    {
        public BindableFragmentPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int CurrentPageIndex
        {
            get => CurrentItem;
            set => SetCurrentItem(value, true);
        }

        /// <summary>
        /// One page for each item, handed to the adapter, which must be set first.
        /// </summary>
        public IEnumerable? ItemsSource
        {
            get => (Adapter as BindablePagerAdapter)?.ItemsSource;
            set => ((BindablePagerAdapter)Adapter!).ItemsSource = value;
        }
    }
}
