/*
 * Pager page fragment that inflates a fixed layout with MvvmCross binding and keeps that layout id
 * across re-creation. The id comes from the constructor. When the fragment is re-created through
 * the parameterless constructor, the id is restored from the saved bundle in both OnCreate and
 * OnCreateView.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;

namespace Talvotor.Android.Controls.BindableViewPager
{
    public class BindableViewPagerFragment : MvxFragment
    {
        /// <summary>
        /// Stays -1 until the constructor or a restored state sets it.
        /// </summary>
        public int LayoutId { get; private set; } = -1;

        private static string SAVE_STATE_LAYOUT_ID = "MvxPagerSaveStateLayoutID";

        public BindableViewPagerFragment()
        {

        }

        public BindableViewPagerFragment(int layoutId)
        {
            LayoutId = layoutId;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Restored again here in case OnCreate did not receive the bundle.
            GetLayoutId(savedInstanceState);

            // Ensure binding is set...
            this.EnsureBindingContextIsSet(inflater);
            // Inflated without a parent; the returned view is attached by the fragment host.
            return this.BindingInflate(LayoutId, null);
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // Saving the id lets a fragment rebuilt through the parameterless constructor inflate
            // the same layout.
            outState.PutInt(SAVE_STATE_LAYOUT_ID, LayoutId);
            base.OnSaveInstanceState(outState);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            GetLayoutId(savedInstanceState);

            base.OnCreate(savedInstanceState);
        }

        private void GetLayoutId(Bundle savedInstanceState)
        {
            // A missing bundle or key keeps the id already set.
            if (savedInstanceState != null && savedInstanceState.ContainsKey(SAVE_STATE_LAYOUT_ID))
            {
                LayoutId = savedInstanceState.GetInt(SAVE_STATE_LAYOUT_ID);
            }
        }
    }
}
