/*
 * Pushed screen for choosing values of one offers filter. The toolbar shows the title of the
 * filter being edited, and a reset menu item runs the view model's reset command.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Talvotor.Android.Listeners;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Offers.OffersFiltersPicker;

namespace Talvotor.Android.Views.Offers.OffersFiltersPicker;

public class OffersFiltersPickerFragment() : BaseTabPushFragment<OffersFiltersPickerViewModel>(
    Resource.Layout.fragment_offers_filters_picker, Resource.Menu.menu_offers_filters_picker)
{
    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        // Set after base setup so the view model exists. It becomes null if the view model or its
        // filter item is missing.
        Title = ViewModel?.FilterItem?.Title;
    }
    
    protected override void CreateOptionsMenu()
    {
        base.CreateOptionsMenu();
        
        var filtersItem = ToolbarMenu!.FindItem(Resource.Id.resetButton);
        // The menu title comes from shared localized resources, not from the menu resource.
        filtersItem!.SetTitle(Core.Localization.CommonResources.Reset);
        filtersItem.SetOnMenuItemClickListener(new MenuItemClickListener(_ =>
        {
            ViewModel?.ResetCommand.Execute();
            // Returns true so the click counts as handled.
            return true;
        }));
    }
}
