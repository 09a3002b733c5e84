/*
 * Presents the coupons pager modally and pads each page's inner recycler view so its content
 * clears the system bars. A window-insets listener on the root records the bottom system-bar
 * inset. Each time the adapter binds a page holder, the recycler's bottom padding becomes its
 * first-seen padding plus that inset.
 */
using AndroidX.Core.Content;
using AndroidX.Core.Graphics;
using AndroidX.Core.View;
using Android.OS;
using Android.Views;
using AndroidX.Activity;
using AndroidX.Fragment.App;
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Extensions;
using Talvotor.Core.ViewModels.Coupons;
using Java.Interop;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using MvvmCross.DroidX.RecyclerView.Model;
using Talvotor.Android.Controls.ItemDecoration;
using MvvmCross.DroidX.RecyclerView;

namespace Talvotor.Android.Views.Coupons
{
    public class CouponsInnerFragment : CouponsBaseFragment<CouponsInnerViewModel>
    {
        protected override bool RegisterBackPressedCallback => true;

        private int _insetPaddingBottom;

        private int? _basePaddingBottom;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            (ViewPager.Adapter as MvxRecyclerAdapter)!.MvxViewHolderBound += OnMvxViewHolderBound;

            ViewCompat.SetOnApplyWindowInsetsListener(view, new OnApplyWindowInsetsListener(inset =>
            {
                // Only the field changes here; pages already bound keep the inset they were padded
                // with until they are bound again.
                _insetPaddingBottom = inset;
            }));
        }

        private void OnMvxViewHolderBound(MvxViewHolderBoundEventArgs e)
        {
            // Each page layout must contain coupon_page_fragment_recyclerView.
            var recyclerView = e.Holder.ItemView.FindViewById<MvxRecyclerView>(Resource.Id.coupon_page_fragment_recyclerView);
            // Adds the inset to the layout's original bottom padding, so a holder bound again
            // keeps the same padding. For example, 16 px padding with a 48 px inset stays 64.
            _basePaddingBottom ??= recyclerView.PaddingBottom;
            recyclerView.SetPadding(recyclerView.PaddingLeft, recyclerView.PaddingTop, recyclerView.PaddingRight, _basePaddingBottom.Value + _insetPaddingBottom);
        }

        public override MvxBasePresentationAttribute PresentationAttribute(MvxViewModelRequest request)
        {
            return new ModalFragmentPresentationAttribute(false);
        }

        private class OnApplyWindowInsetsListener : Java.Lang.Object, IOnApplyWindowInsetsListener
        {
            private readonly System.Action<int> applyBottomInset;
            public OnApplyWindowInsetsListener(System.Action<int> applyBottomInset)
            {
                this.applyBottomInset = applyBottomInset;
            }

            public WindowInsetsCompat OnApplyWindowInsets(global::Android.Views.View view, WindowInsetsCompat insetsCompat)
            {
                var barInsetType = WindowInsetsCompat.Type.SystemBars();

                var barInsets = insetsCompat.GetInsets(barInsetType);

                applyBottomInset(barInsets.Bottom);

                // Returns the insets unchanged, so child views still receive them.
                return insetsCompat;
            }
        }
    }
}
