/*
 * Pushed tab page for offer details that makes its app bar transparent and swaps the toolbar's
 * back icon for a white arrow.
 */
using Android.OS;
using AndroidX.AppCompat.Widget;
using Google.Android.Material.AppBar;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.OfferDetails;

namespace Talvotor.Android.Views.Offers.OfferDetails;

public class OfferDetailsFragment : BaseTabPushFragment<OfferDetailsViewModel>
{
    public OfferDetailsFragment() : base(Resource.Layout.fragment_offer_details) { }
    
    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        #region UI
        
        var appBar = view.FindViewById<AppBarLayout>(Resource.Id.OfferAppBarLayout);
        appBar.SetBackgroundColor(global::Android.Graphics.Color.Transparent);

        // Mutate gives this drawable its own state, so later changes to it do not affect other
        // users of the same resource.
        Toolbar.NavigationIcon = Context.Resources.GetDrawable(Resource.Drawable.ic_arrow_left_white, null)!.Mutate();
        
        #endregion
    }
}
