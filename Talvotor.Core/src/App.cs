/*
 * Sets up the application at startup. Initialize first runs the base MvvmCross setup and the API
 * layer's own initialization, then picks AppStart as the custom start and copies the stored device
 * token into the API settings. Next it fills the IoC container with view-model services. Some are
 * lazy singletons built on first resolve, some are types built anew on each resolve, and one
 * preferences provider is created at once. Last, it builds the localization service from each
 * feature's resource class and the view-model lookup service with the view models that deep links
 * can open, and registers both as ready-made singletons.
 */
using MvvmCross;
using MvvmCross.ViewModels;
using Talvotor.API;
using Talvotor.Core.Services.WheelOfFortune;
using Talvotor.Core.Services.TasksQueue;
using Talvotor.Core.Services.Basket;
using Talvotor.Core.Services.Customer;
using Talvotor.Core.Services.CRM;
using Talvotor.Core.Services.CRM2;
using Talvotor.Core.Services.Favourites;
using Talvotor.Core.Provider.Preferences;
using Talvotor.Core.Services.Settings;
using Talvotor.Core.Services.Achievements;
using Talvotor.Core.Services.Catalogue;
using Talvotor.Core.Services.Cabinet;
using Talvotor.Core.Services.Coupons;
using Talvotor.Core.Services.Help;
using Talvotor.Core.Services.Notification;
using Talvotor.Core.Services.Offers;
using Talvotor.Core.Services.Transactions;
using Talvotor.Core.Services.Localization;
using Talvotor.Core.Services.QR;
using Talvotor.Core.Localization.Achievements;
using Talvotor.Core.Localization.Cabinet;
using Talvotor.Core.Localization.Catalogue;
using Talvotor.Core.Localization.Coupons;
using Talvotor.Core.Localization.Favourites;
using Talvotor.Core.Localization.Help;
using Talvotor.Core.Localization.WheelOfFortune;
using Talvotor.Core.Localization.Home;
using Talvotor.Core.Localization.Offers;
using Talvotor.Core.Localization.Onboarding;
using Talvotor.Core.Localization.Transactions;
using Talvotor.Core.Localization.Basket;
using Talvotor.Core.Services.ViewModelLookup;
using Talvotor.Core.ViewModels.Cabinet;
using Talvotor.Core.ViewModels.Coupons.Details;
using Talvotor.Core.ViewModels.Coupons;
using Talvotor.Core.ViewModels.Favourites;
using Talvotor.Core.ViewModels.OfferDetails;
using Talvotor.Core.ViewModels.OfferProductDetails;
using Talvotor.Core.ViewModels.OfferProducts;
using Talvotor.Core.ViewModels.Offers;
using Talvotor.Core.Services.DeeplinkNavigation;

namespace Talvotor.Core
{
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            base.Initialize();

            // Refers to the App class of the Talvotor.API namespace, not to this class.
            API.App.Initialize();

            RegisterCustomAppStart<AppStart>();

            // On a first launch, reading AppSettings.DeviceToken creates and stores a new GUID,
            // and its getter already pushes that GUID into ApiSettings; this assignment covers
            // later launches, where the key exists and the getter pushes nothing.
            ApiSettings.DeviceToken = AppSettings.DeviceToken;

            //lazy init
            Mvx.IoCProvider?.RegisterType<IWheelOfFortuneVmService, WheelOfFortuneVmService>();

            // The factory overload of RegisterSingleton defers construction until the first
            // resolve and then hands back that same instance; each cast picks the interface type
            // the singleton is registered under.
            Mvx.IoCProvider?.RegisterSingleton(() => (ITasksQueueService) new TasksQueueService());
            Mvx.IoCProvider?.RegisterSingleton(() => (IBasketVmService) new BasketVmService());
            Mvx.IoCProvider?.RegisterSingleton(() => (ICustomerVmService) new CustomerVmService());
            Mvx.IoCProvider?.RegisterSingleton(() => (ICRMVmService) new CRMVmService());
            Mvx.IoCProvider?.RegisterSingleton(() => (ICRM2VmService) new CRM2VmService());
            Mvx.IoCProvider?.RegisterSingleton(() => (IDeliveryVMService) new DeliveryVMService());
            Mvx.IoCProvider?.RegisterSingleton(() => (IFavouritesVmService) new FavouritesVmService());
            Mvx.IoCProvider?.RegisterSingleton(() => (IDeeplinkNavigationVmService) new DeeplinkNavigationVmService());
            // Unlike the lines above, this overload takes an instance, so the provider is
            // constructed here while Initialize runs.
            Mvx.IoCProvider?.RegisterSingleton((IPreferencesProvider) new PreferencesProvider());

            // RegisterType entries give a new instance on every resolve, so state kept in one of
            // these services is not shared between the view models that resolve it.
            Mvx.IoCProvider?.RegisterType<IAppSettingsVmService, AppSettingsVmService>();
            Mvx.IoCProvider?.RegisterType<IAchievementsVmService, AchievementsVmService>();
            Mvx.IoCProvider?.RegisterType<ICatalogueVmService, CatalogueVmService>();
            Mvx.IoCProvider?.RegisterType<IOffersVmService, OffersVmService>();
            Mvx.IoCProvider?.RegisterType<IQrVmService, QrVmService>();
            Mvx.IoCProvider?.RegisterType<INotificationLinkFactory, NotificationLinkFactory>();
            Mvx.IoCProvider?.RegisterType<ITransactionsVmService, TransactionsVmService>();
            Mvx.IoCProvider?.RegisterType<ICouponsVmService, CouponsVmService>();
            Mvx.IoCProvider?.RegisterType<IHelpVmService, HelpVmService>();
            Mvx.IoCProvider?.RegisterType<ICabinetVmService, CabinetVmService>();

            // Each type passed is a resource class whose strings the service can look up;
            // ResxValueConverter resolves this service and, when it gets no parameter, asks for
            // the section "Common".
            var localizationService = new LocalizationService(
                typeof(AchievementsResources),
                typeof(CabinetResources),
                typeof(CouponsResources),
                typeof(CatalogueResources),
                typeof(HelpResources),
                typeof(HomeResources),
                typeof(OffersResources),
                typeof(OnboardingResources),
                typeof(TransactionsResources),
                typeof(FavouritesResources),
                typeof(WheelOfFortuneResources),
                typeof(BasketResources),
                typeof(Localization.CommonResources)
            );
            // The culture comes from the device UI culture at startup, not from
            // AppSettings.SettingsCulture.
            localizationService.SetCurrentUICulture(System.Globalization.CultureInfo.CurrentUICulture);
            Mvx.IoCProvider?.RegisterSingleton((ILocalizationService) localizationService);

            // Nine view models are registered here, and DeeplinkConstants holds nine keys, one
            // named after each of them.
            var viewModelLookupService = new ViewModelLookupService();
            viewModelLookupService.RegisterDeeplink(typeof(OfferDetailsViewModel));
            viewModelLookupService.RegisterDeeplink(typeof(OffersListViewModel));
            viewModelLookupService.RegisterDeeplink(typeof(ProductsListingViewModel));
            viewModelLookupService.RegisterDeeplink(typeof(OfferProductDetailsViewModel));
            viewModelLookupService.RegisterDeeplink(typeof(CouponsRootViewModel));
            viewModelLookupService.RegisterDeeplink(typeof(CouponDetailsViewModel));
            viewModelLookupService.RegisterDeeplink(typeof(CouponGiftDetailsViewModel));
            viewModelLookupService.RegisterDeeplink(typeof(FullProfileViewModel));
            viewModelLookupService.RegisterDeeplink(typeof(FavouritesViewModel));
            Mvx.IoCProvider?.RegisterSingleton((IViewModelLookupService) viewModelLookupService);
        }
    }
}
