using MvvmCross.Commands;
using Talvotor.Core.Attributes;
using Talvotor.Core.Localization.Favourites;
using Talvotor.Core.Model.StoreServices;
using Talvotor.Core.Services;
using Talvotor.Core.Services.Generic;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.OfferProducts;

namespace Talvotor.Core.ViewModels.Favourites
{
    /// <summary>
    /// Reached through the "fav" deeplink; all product behaviour comes from OfferProductsViewModel.
    /// </summary>
    [Deeplink("fav")]
    public class FavouritesViewModel : OfferProductsViewModel
    {
        public FavouritesViewModel()
        {
            Title = FavouritesResources.Title;
        }

        /// <summary>
        /// Loads the list again each time the tab is shown, so products added or removed elsewhere show.
        /// </summary>
        public override void ViewAppearing()
        {
            base.ViewAppearing();
            ReloadCommand.Execute(null);
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();
        }
    }
}
