/*
 * Serves as the shared base for catalogue search screens whose view model derives from
 * CatalogueSearchViewModel. As the SearchView query listener it copies every text change into
 * ViewModel.SearchText, and on submit it copies the final query and runs SearchCommand. When the
 * toolbar menu is built, it wires the basket action view to GoToBasketCommand and binds the
 * badge's text and visibility to BasketQuantity.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Talvotor.Android.ItemDecoration;
using Talvotor.Android.Listeners;
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Catalogue;
using Talvotor.Core.ViewModels;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using AndroidX.AppCompat.Widget;
using static Android.Widget.SearchView;

namespace Talvotor.Android.Views.Catalogue
{
    public abstract class CatalogSearchFragment<TViewModel> : BaseTabPushFragment<TViewModel>, IOnQueryTextListener where TViewModel : CatalogueSearchViewModel
    {
        protected CatalogSearchFragment(int layoutId, int menuId) : base(layoutId, menuId)
        {
        }

        public virtual bool OnQueryTextChange(string newText)
        {
            ViewModel.SearchText = newText;
            return true;
        }

        /// <summary>
        /// The text is set before the command runs so SearchCommand sees the submitted query;
        /// returning true reports the submit as handled, so SearchView skips its own default submit
        /// action.
        /// </summary>
        public virtual bool OnQueryTextSubmit(string query)
        {
            ViewModel.SearchText = query;
            ViewModel.SearchCommand?.Execute();

            return true;
        }

        protected override void CreateOptionsMenu()
        {
            base.CreateOptionsMenu();

            // The menu given by menuId must contain action_basket with an action view, or FindItem
            // or ActionView yields null here.
            var menuItem = ToolbarMenu.FindItem(Resource.Id.action_basket);
            menuItem.ActionView.SetOnClickListener(new ViewOnClickListener(() => ViewModel.GoToBasketCommand?.Execute()));


            var badgeTextView = menuItem.ActionView.FindViewById<TextView>(Resource.Id.action_basket_basket);

            using var bindingSetFluent = this.CreateBindingSet<CatalogSearchFragment<TViewModel>, CatalogueSearchViewModel>();
            bindingSetFluent.Bind(badgeTextView)
                .For(v => v.Text)
                .To((vm => vm.BasketQuantity));

            bindingSetFluent.Bind(badgeTextView)
                .For(v => v.Visibility)
                .To(vm => vm.BasketQuantity)
                .WithConversion("Visibility");
        }
    }
}
