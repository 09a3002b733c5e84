/*
 * Shows the coupons pager as a tab titled CouponsResources.Title with the ic_catalog_tab icon, and
 * sets SetupNavigation to false, turning off the base class's navigation setup.
 */
using Android.OS;
using AndroidX.Fragment.App;
using AndroidX.ViewPager2.Widget;
using Google.Android.Material.Tabs;
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Core.Localization.Coupons;
using Talvotor.Core.ViewModels.Coupons;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Talvotor.Android.Controls.Other;
using Android.Views;
using Talvotor.Android.Callbacks;
using MvvmCross.Binding.Extensions;

namespace Talvotor.Android.Views.Coupons
{
    public class CouponsRootFragment : CouponsBaseFragment<CouponsRootViewModel>
    {
        protected override bool SetupNavigation => false;

        public override MvxBasePresentationAttribute PresentationAttribute(MvxViewModelRequest request)
        {
            return new TabFragmentPresentationAttribute(CouponsResources.Title, Resource.Drawable.ic_catalog_tab);
        }
    }   
}
