/*
 * The offer product grid for the listing view model, with the collection search header, an
 * empty-state placeholder and a filters button in the toolbar. After the base view is built, the
 * placeholder is inflated into the root frame and shown or hidden by the view model's empty flag.
 * The menu's filters action view opens the filter screen and has a badge tied to the applied
 * filter count.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Talvotor.Android.Listeners;
using Talvotor.Core.Localization.Catalogue;
using Talvotor.Core.ViewModels.OfferProducts;
using MvvmCross.Binding.BindingContext;

namespace Talvotor.Android.Views.Offers.OfferProducts;

public class OfferProductsListingFragment() : OfferProductsFragment<ProductsListingViewModel>(Resource.Layout.fragment_offer_products, Resource.Menu.menu_collection)
{
    protected override int SearchLayoutId => Resource.Layout.view_search_collection;

    public override View? OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        var view = base.OnCreateView(inflater, container, savedInstanceState);

        // Needs the view from the base call, because the placeholder goes into its root frame.
        AddPlaceholder(inflater, view!);
        
        return view;
    }

    private void AddPlaceholder(LayoutInflater inflater, View view)
    {
        var root = view.FindViewById<FrameLayout>(Resource.Id.root)!;
        // Inflated with attachToRoot false so it takes the frame's layout params; AddView then
        // attaches it on top of the content.
        var placeholder = inflater.Inflate(Resource.Layout.view_collection_placeholder, root, false);
        placeholder.FindViewById<TextView>(Resource.Id.message)!.Text = CatalogueResources.FilterNoResults;
        root.AddView(placeholder);

        var bindings = this.CreateBindingSet<OfferProductsListingFragment, ProductsListingViewModel>();
        // The Visibility converter turns the empty flag into the placeholder's visibility, so it
        // shows only when no products match.
        bindings.Bind(placeholder).For(v => v.Visibility).To(vm => vm.OfferProductsEmpty).WithConversion("Visibility");
        bindings.Apply();
    }

    protected override void CreateOptionsMenu()
    {
        base.CreateOptionsMenu();

        var item = ToolbarMenu!.FindItem(Resource.Id.btnFilters);
        // The click goes on the action view, not the menu item, because the item is drawn by its
        // own custom view.
        item!.ActionView!.SetOnClickListener(new ViewOnClickListener(() =>
        {
            ViewModel.GoToFilterCommand?.Execute();
        }));

        var buttonView = item.ActionView!.FindViewById(Resource.Id.btnApplied)!;
        using var bindings = this.CreateBindingSet<OfferProductsListingFragment, ProductsListingViewModel>();
        // The badge's visibility is tied to the number of applied filters through the Visibility
        // converter.
        bindings.Bind(buttonView).For(v => v.Visibility).To(vm => vm.AppliedFilters.Count).WithConversion("Visibility");
    }
}
