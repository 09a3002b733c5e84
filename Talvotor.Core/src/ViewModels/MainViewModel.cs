/*
 * Hosts the main screen after sign-in. On construction it tags analytics with the stored customer
 * id and replaces a stored old capital city name with the new one. When its view is created, it
 * navigates in parallel to the home, catalogue, offers, coupons and favourites view models, then
 * sets AppSettings.AppReady. A flag guards that navigation and is saved to and restored from the
 * state bundle, so a recreated view does not repeat it.
 */
using System;
using System.Threading.Tasks;
using Talvotor.Core.Services;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Cabinet;
using Talvotor.Core.ViewModels.Catalogue;
using Talvotor.Core.ViewModels.Coupons;
using Talvotor.Core.ViewModels.Favourites;
using Talvotor.Core.ViewModels.Help;
using Talvotor.Core.ViewModels.Home;
using Talvotor.Core.ViewModels.Offers;
using Talvotor.Core.ViewModels.Transactions;
using MvvmCross;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels
{
    public class MainViewModel : BaseViewModel
    {
        /// <summary>
        /// True once the initial navigations have started, not only once they finish; restored from
        /// the saved state bundle.
        /// </summary>
        private bool _initialNavigationDone;
        private readonly IAnalyticsService _analyticsService;

        public MainViewModel()
        {
            // Resolved straight from the container, so IAnalyticsService must be registered before
            // this view model is built.
            _analyticsService = Mvx.IoCProvider.Resolve<IAnalyticsService>();
            if (!string.IsNullOrEmpty(AppSettings.CustomerId))
            {
                _analyticsService.SetUser(AppSettings.CustomerId);
            }
            TryFixCityName();
        }

        private void TryFixCityName()
        {
            // Lowercasing both sides makes the match ignore case, e.g. a stored "нур-султан" is
            // replaced too.
            if (AppSettings.UsersCity?.ToLower() == AppConstants.OldCapitalName.ToLower())
            {
                AppSettings.UsersCity = AppConstants.NewCapitalName;
            }
        }

        public override void ViewCreated()
        {
            base.ViewCreated();

            // Runs on a thread-pool task, so ViewCreated returns without waiting for the tab
            // navigations.
            Task.Run(ShowInitialViewModelsExecute);
        }

        private async Task ShowInitialViewModelsExecute()
        {
            if (_initialNavigationDone)
            {
                return;
            }

            // Set before the awaits, so a second call that arrives during navigation returns early
            // instead of navigating again.
            _initialNavigationDone = true;

            // Awaited together, so AppReady is set only after all five navigations complete.
            await Task.WhenAll(
                NavigationService.Navigate<HomeViewModel>(),
                NavigationService.Navigate<CatalogueRootViewModel>(),
                NavigationService.Navigate<OffersListViewModel>(),
                NavigationService.Navigate<CouponsRootViewModel>(),
                NavigationService.Navigate<FavouritesViewModel>()
            );

            AppSettings.AppReady = true;
        }

        protected override void SaveStateToBundle(IMvxBundle bundle)
        {
            base.SaveStateToBundle(bundle);

            // Stored as text because bundle data holds strings; ReloadFromBundle parses it back.
            bundle.Data[nameof(_initialNavigationDone)] = _initialNavigationDone.ToString();
        }

        protected override void ReloadFromBundle(IMvxBundle state)
        {
            base.ReloadFromBundle(state);

            if (state.Data.TryGetValue(nameof(_initialNavigationDone), out var initialNavigationFinishedString))
            {
                // An unparsable value leaves the flag false, since TryParse writes false on
                // failure.
                _ = bool.TryParse(initialNavigationFinishedString, out _initialNavigationDone);
            }
        }
    }
}
