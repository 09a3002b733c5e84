/*
 * Product details page that is shown either pushed within a tab or as a modal, depending on the
 * view model's ShowModal. It strikes through the discounted price, sets the image pager's adapter,
 * clears the app bar background and uses a white back arrow. A window-insets listener adds the
 * bottom system-bar inset to the view's bottom margin only while the page is modal. The same flag
 * decides the presentation attribute and whether a back-pressed callback is registered.
 */
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Graphics;
using AndroidX.Core.View;
using Google.Android.Material.AppBar;
using Talvotor.Android.Controls.BindableViewPager;
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.OfferProductDetails;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;

namespace Talvotor.Android.Views.Offers.OfferProductDetails;

public class OfferProductDetailsFragment : BaseTabPushFragment<OfferProductDetailsViewModel>
{
    public OfferProductDetailsFragment() : base(Resource.Layout.fragment_offer_product_details) { }
    
    /// <summary>
    /// A null ViewModel or a non-modal one gives false, so no back callback is registered.
    /// </summary>
    protected override bool RegisterBackPressedCallback => ViewModel?.ShowModal ?? false;
    
    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        #region UI

        // The OR keeps the paint flags already set and adds strike-through.
        view.FindViewById<TextView>(Resource.Id.DiscountedPriceTextView).PaintFlags |= global::Android.Graphics.PaintFlags.StrikeThruText;

        var productImagesPager = view.FindViewById<BindableViewPager>(Resource.Id.ProductImagesPager);
        productImagesPager.Adapter = new BindableViewPagerAdapter(Context);
        
        var appBar = view.FindViewById<AppBarLayout>(Resource.Id.ProductDetailsAppBarLayout);
        appBar.SetBackgroundColor(global::Android.Graphics.Color.Transparent);

        Toolbar.NavigationIcon = Context.Resources.GetDrawable(Resource.Drawable.ic_arrow_left_white, null)!.Mutate();

        var productMenu = view.FindViewById<global::Android.Widget.Button>(Resource.Id.ProductMenuButton);

        #endregion

        #region Bottom System Bars Inset Logic

        // Captured per OnViewCreated call and kept across inset passes.
        int? initialBottomMargin = null;
        ViewCompat.SetOnApplyWindowInsetsListener(view, new OnApplyWindowInsetsListener(applyBottomInset: inset =>
        {
            // Read on each pass, so the margin follows the current ShowModal value. Example: a
            // base margin of 16 and an inset of 48 give 64 when modal and 16 otherwise.
            var hasModalPresentation = ViewModel.ShowModal;
            
            var layoutParams = view.LayoutParameters as ViewGroup.MarginLayoutParams;
            
            layoutParams!.TopMargin = layoutParams.TopMargin;
            // Each time insets are applied, the inset is added to the original bottom margin, so
            // repeated passes give the same result.
            initialBottomMargin ??= layoutParams.BottomMargin;
            layoutParams.BottomMargin = initialBottomMargin.Value + (hasModalPresentation ? inset : 0);
            layoutParams.LeftMargin = layoutParams.LeftMargin;
            layoutParams.RightMargin = layoutParams.RightMargin;
            
            // Assigning the parameters back makes the view use the new margins.
            view.LayoutParameters = layoutParams;
        }));

        #endregion
    }

    public override MvxBasePresentationAttribute? PresentationAttribute(MvxViewModelRequest request)
    {
        // Only an instance request whose view model has ShowModal true counts as modal; any other
        // request falls to the base attribute.
        var hasModalPresentation = request is MvxViewModelInstanceRequest { ViewModelInstance: OfferProductDetailsViewModel { ShowModal: true } };
        
        if (!hasModalPresentation)
            return base.PresentationAttribute(request);
        
        // The modal is not added to the back stack.
        return new ModalFragmentPresentationAttribute(addToBackStack: false);
    }

    /// <summary>
    /// Passes the bottom system-bar inset to a callback and returns the insets unchanged.
    /// </summary>
    private class OnApplyWindowInsetsListener : Java.Lang.Object, IOnApplyWindowInsetsListener
    {
        private readonly Action<int> _applyBottomInset;
        
        public OnApplyWindowInsetsListener(Action<int> applyBottomInset) => _applyBottomInset = applyBottomInset;
        
        public WindowInsetsCompat OnApplyWindowInsets(View? view, WindowInsetsCompat insetsCompat)
        {
            // https://developer.android.com/reference/androidx/core/view/WindowInsetsCompat.Type
            var windowBars = WindowInsetsCompat.Type.SystemBars();
            
            // https://developer.android.com/reference/android/graphics/Insets
            var windowBarsInsets = insetsCompat.GetInsets(windowBars);
            
            // The insets are returned as received, so this listener does not consume them.
            _applyBottomInset(windowBarsInsets.Bottom);
            
            return insetsCompat;
        }
    }
}
