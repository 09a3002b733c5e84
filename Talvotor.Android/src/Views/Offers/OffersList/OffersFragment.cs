/*
 * Offers list tab with a search icon and a filters menu item. Once the view exists, its recycler
 * gets a header/footer adapter holding the view model. The filters item, with its localized title,
 * runs the view model's filters command.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Talvotor.Android.Adapters;
using Talvotor.Android.Listeners;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.Localization.Offers;
using Talvotor.Core.ViewModels.Offers;
using MvvmCross.DroidX.RecyclerView;

namespace Talvotor.Android.Views.Offers.OffersList;

public class OffersFragment() : BaseTabFragment<OffersListViewModel>(
    Resource.Layout.fragment_offers,
    OffersResources.Title,
    Resource.Drawable.ic_search, 
    Resource.Menu.menu_offers)
{
    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);
        
        var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.cart_recycler_view)!;
        // Passes -1 for both layout arguments along with the view model, whereas the transaction
        // details screen passes two layout ids and no view model.
        recyclerView.Adapter = new HeaderFooterRecyclerAdapter(BindingContext, -1, -1, ViewModel);
    }
    
    protected override void CreateOptionsMenu()
    {
        base.CreateOptionsMenu();

        var filtersItem = ToolbarMenu!.FindItem(Resource.Id.btnFilters);
        filtersItem!.SetTitle(Core.Localization.CommonResources.Filter);
        filtersItem.SetOnMenuItemClickListener(new MenuItemClickListener(_ =>
        {
            // The null check skips the command if the view model is not set yet.
            ViewModel?.FiltersCommand.Execute();
            return true;
        }));
    }
}
