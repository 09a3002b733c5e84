/*
 * A two-column product grid with a search header for offer screens, shared by concrete fragments
 * that pick the view model, layout, menu and search header layout. After the base view is
 * inflated, the toolbar title is bound to the view model, and the recycler gets a search adapter
 * and a grid layout manager. The adapter's header view is given negative margins, and the span
 * lookup makes the first and last rows full width, so the header and trailing row stretch across
 * both columns.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Talvotor.Android.Adapters;
using Talvotor.Android.Utils;
using Talvotor.Android.Views.Catalogue;
using Talvotor.Core.ViewModels.OfferProducts;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace Talvotor.Android.Views.Offers.OfferProducts;

public abstract class OfferProductsFragment<TViewModel>(
    int layoutId,
    int menuId)
    : CatalogSearchFragment<TViewModel>(layoutId, menuId)
    where TViewModel : OfferProductsViewModel
{
    /// <summary>
    /// Search header layout handed to the adapter; subclasses override it to swap the header.
    /// </summary>
    protected virtual int SearchLayoutId => Resource.Layout.view_search_catalog;
    
    public override View? OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        var view = base.OnCreateView(inflater, container, savedInstanceState);
        
        var bindings = this.CreateBindingSet<OfferProductsFragment<TViewModel>, OfferProductsViewModel>();
        bindings.Bind(this).For(v => v.Title).To(vm => vm.Title);
        bindings.Apply();
        
        var recyclerView = view!.FindViewById<MvxRecyclerView>(Resource.Id.cart_recycler_view)!;

        var adapter = new SearchRecyclerAdapter(
            BindingContext,
            this,
            SearchLayoutId,
            ViewModel);
        adapter.HeaderViewCreated = view =>
        {
            // Negative margins equal to the recycler's padding cancel that padding, so the header
            // reaches the recycler's edges.
            var layoutParams = new GridLayoutManager.LayoutParams(
                ViewGroup.LayoutParams.WrapContent, 
                ViewGroup.LayoutParams.WrapContent)
            {
                LeftMargin = -recyclerView.PaddingLeft,
                TopMargin = -recyclerView.PaddingTop,
                RightMargin = -recyclerView.PaddingRight,
                BottomMargin = -recyclerView.PaddingBottom
            };
            view.LayoutParameters = layoutParams;
        };
        recyclerView.Adapter = adapter;

        var gridLayoutManager = new GridLayoutManager(Context, 2);
        gridLayoutManager.SetSpanSizeLookup(new SpanSizeLookupFunction(pos =>
        {
            // Position 0 is the header and takes both columns.
            if (pos == 0)
            {
                return 2;
            }

            var p = pos;
            // Products sit at positions 1..Count and take one column; position Count+1 takes both.
            // With 4 products, position 5 is full width. If OfferProducts is null the nullable
            // comparison is false, so only position 0 is full width.
            return p == ViewModel.OfferProducts?.Count + 1 ? 2 : 1;
        }));
        recyclerView.SetLayoutManager(gridLayoutManager);

        return view;
    }

    public override void OnResume()
    {
        base.OnResume();
    }
}
