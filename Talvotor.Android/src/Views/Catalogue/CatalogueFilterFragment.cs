/*
 * Shows the catalogue filter screen: its recycler view gets a CatalogueFilterItemAdapter built on
 * the fragment's binding context, so the items bind against this fragment's view model. The reset
 * item in the toolbar menu runs ResetFilterCommand and returns true to mark the click consumed.
 */
using Android.Views;
using Talvotor.Android.Listeners;
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Catalogue;
using MvvmCross.DroidX.RecyclerView;

namespace Talvotor.Android.Views.Catalogue
{
    public class CatalogueFilterFragment : BaseTabPushFragment<CatalogueFilterViewModel>
    {
        public CatalogueFilterFragment()
            : base(Resource.Layout.catalogue_filter_fragment, Resource.Menu.menu_catalogue_filter_popup)
        {
        }

        public override void OnViewCreated(View view, global::Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.catalogue_filter_fragment_items_recyclerView);
            var categoriesAdapter = new CatalogueFilterItemAdapter(BindingContext);
            recyclerView.Adapter = categoriesAdapter;
        }

        protected override void CreateOptionsMenu()
        {
            base.CreateOptionsMenu();

            // FindItem needs action_reset in menu_catalogue_filter_popup, or the call chain fails
            // on null.
            ToolbarMenu.FindItem(Resource.Id.action_reset)
                .SetOnMenuItemClickListener(new MenuItemClickListener(_ =>
                {
                    ViewModel.ResetFilterCommand.Execute();
                    return true;
                }));
        }
    }
}
