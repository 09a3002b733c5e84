/*
 * Favourites tab built on the offer-products fragment, with its own layout, menu and search
 * toolbar and without the navigation setup. After the base view is created, it adds a placeholder
 * to the favourites container with the empty-list text. Its visibility is bound to
 * OfferProductsEmpty, so it appears only while there are no products. The fragment presents itself
 * as a tab with a title and icon.
 */
using Android.OS;
using AndroidX.Core.SplashScreen;
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Views.Offers.OfferProducts;
using Talvotor.Core.Localization.Favourites;
using Talvotor.Core.ViewModels.Favourites;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;

namespace Talvotor.Android.Views.Favourites;

public class FavouritesFragment : OfferProductsFragment<FavouritesViewModel>
{
    public FavouritesFragment() : base(Resource.Layout.fragment_favourites, Resource.Menu.menu_offer) { }
    
    protected override int SearchLayoutId => Resource.Layout.toolbar_search_offer_product;
    protected override bool SetupNavigation => false;
    
    public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
    {
        var view = base.OnCreateView(inflater, container, savedInstanceState);
        
        // Runs after the base creates the view, because the placeholder goes into a container
        // inside that view.
        AddPlaceholder(inflater, view!);
        
        return view;
    }

    private void AddPlaceholder(LayoutInflater inflater, View view)
    {
        var offerProductsContainer = view.FindViewById<FrameLayout>(Resource.Id.FavouritesContainer);
        // Passing the container as parent with attachToRoot false gives the placeholder
        // FrameLayout parameters without attaching it; AddView attaches it below.
        var placeholderView = inflater.Inflate(
            Resource.Layout.fragment_favourites_placeholder, 
            offerProductsContainer, 
            false);

        var descriptionTextView = placeholderView!.FindViewById<TextView>(Resource.Id.PlaceholderDescriptionTextView);
        descriptionTextView!.Text = FavouritesResources.EmptyFavourites;
        
        // Added as the last child, so it is drawn above the earlier children of the FrameLayout.
        offerProductsContainer!.AddView(placeholderView);

        // This set is not disposed, so Apply is called explicitly; the "Visibility" converter
        // turns the boolean into the view's visibility.
        this.CreateBindingSet<FavouritesFragment, FavouritesViewModel>()
            .Bind(placeholderView)
            .For(v => v.Visibility)
            .To(vm => vm.OfferProductsEmpty)
            .WithConversion("Visibility", null)
            .Apply();
    }

    /// <summary>
    /// Ignores the request and always presents this fragment as a tab with the favourites title and
    /// icon.
    /// </summary>
    public override MvxBasePresentationAttribute? PresentationAttribute(MvxViewModelRequest request)
    {
        return new TabFragmentPresentationAttribute(
            FavouritesResources.Title,
            Resource.Drawable.ic_favorite_24);
    }
}
