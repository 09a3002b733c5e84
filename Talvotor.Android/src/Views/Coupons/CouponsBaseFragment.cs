/*
 * Sets up a coupons screen as a ViewPager2 of pages taken from ViewModel.Pages, each inflated from
 * item_coupon_page_fragment, with the tabs kept in step by a TabLayoutMediator. Subclasses choose
 * the view model and how the screen is presented. Once OnViewCreated has run, the ViewPager
 * property lets them reach the pager and its adapter.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.ViewPager2.Widget;
using Google.Android.Material.Tabs;
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.Localization.Coupons;
using Talvotor.Core.ViewModels.Coupons;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Talvotor.Android.Controls.Other;
using Talvotor.Android.Callbacks;
using MvvmCross.Views;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Talvotor.Android.Views.Coupons
{
    public abstract class CouponsBaseFragment<TViewModel> : BaseTabPushFragment<TViewModel> where TViewModel : CouponsBaseViewModel
    {
        protected CouponsBaseFragment() : base(Resource.Layout.fragment_coupons, int.MinValue)
        {
        }

        protected ViewPager2 ViewPager { get; private set; }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            ViewPager = view.FindViewById<ViewPager2>(Resource.Id.viewPager);
            var tabLayout = view.FindViewById<TabLayout>(Resource.Id.tabLayout);
            // An MvxRecyclerAdapter already on the pager is reused; otherwise a new one is made on
            // this fragment's binding context.
            var adapter = ViewPager.Adapter as MvxRecyclerAdapter ?? new MvxRecyclerAdapter((IMvxAndroidBindingContext)BindingContext)
            {
                ItemTemplateSelector = new MvxDefaultTemplateSelector
                {
                    ItemTemplateId = Resource.Layout.item_coupon_page_fragment
                }
            };
            ViewPager.Adapter = adapter;

            using var bindingSet = CreateBindingSet();
            bindingSet.Bind(adapter).For(a => a.ItemsSource).To(vm => vm.Pages);

            // Tab titles are read once, at view creation, from Pages[0] and Pages[1], so Pages
            // must already hold at least two items at this point.
            new TabLayoutMediator(tabLayout, ViewPager, true, true, new TabNameConfigurationStrategy(new[]
            {
                ViewModel.Pages[0].Title,
                ViewModel.Pages[1].Title,
            })).Attach();
        }
    }
}
