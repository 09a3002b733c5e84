/*
 * Binds thirteen API interfaces to their clients in the MvvmCross container. Initialize has to run
 * before any of them is resolved, and no client is built until its first resolve.
 */
using MvvmCross;
using Talvotor.API.Services.Achievements;
using Talvotor.API.Services.AppSettings;
using Talvotor.API.Services.Basket;
using Talvotor.API.Services.Cabinet;
using Talvotor.API.Services.Catalogue;
using Talvotor.API.Services.CRM;
using Talvotor.API.Services.CRM2;
using Talvotor.API.Services.Customer;
using Talvotor.API.Services.Favourites;
using Talvotor.API.Services.Notification;
using Talvotor.API.Services.Products;
using Talvotor.API.Services.WheelOfFortune;

namespace Talvotor.API
{
    /// <summary>
    /// Registers the API services in the IoC container. Each one is a singleton built on first use,
    /// so one client (and its connection) serves every call.
    /// </summary>
    public static class App
    {
        public static void Initialize()
        {
            // If the container provider is still null, the null-conditional skips every call below
            // and Initialize returns with nothing registered.
            var ioc = Mvx.IoCProvider;
            // Registration only records the type pair; CabinetService's constructor runs on the
            // first resolve, so anything it throws surfaces there rather than here.
            ioc?.LazyConstructAndRegisterSingleton<ICabinetService, CabinetService>();
            ioc?.LazyConstructAndRegisterSingleton<ICustomerService, CustomerService>();
            ioc?.LazyConstructAndRegisterSingleton<ICRMService, CRMService>();
            ioc?.LazyConstructAndRegisterSingleton<ICRM2Service, CRM2Service>();
            ioc?.LazyConstructAndRegisterSingleton<IDeliveryService, DeliveryService>();
            ioc?.LazyConstructAndRegisterSingleton<IBasketService, BasketService>();
            ioc?.LazyConstructAndRegisterSingleton<IFavouritesService, FavouritesService>();
            ioc?.LazyConstructAndRegisterSingleton<ICatalogueService, CatalogueService>();
            ioc?.LazyConstructAndRegisterSingleton<IAchievementsService, AchievementsService>();
            ioc?.LazyConstructAndRegisterSingleton<IAppSettingsService, AppSettingsService>();
            ioc?.LazyConstructAndRegisterSingleton<IProductsService, ProductsService>();
            // Push notifications and products each build their own OAuthConnectionService in their
            // constructors, so the two singletons do not share a client.
            ioc?.LazyConstructAndRegisterSingleton<IPushNotificationService, PushNotificationService>();
            ioc?.LazyConstructAndRegisterSingleton<IWheelOfFortuneService, WheelOfFortuneService>();
        }
    }
}
