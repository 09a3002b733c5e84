using System.Globalization;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Talvotor.Core;
using Talvotor.Core.Extensions;
using Talvotor.Core.Services.DeeplinkNavigation;
using Talvotor.Core.Services.Navigation;
using Talvotor.Core.Services.Offers;
using Talvotor.Core.Services.UserDialogs;
using Talvotor.Core.Services.ViewModelLookup;
using Talvotor.Core.ValueConverters;
using Talvotor.Core.ViewModels.Coupons;
using Talvotor.Core.ViewModels.Favourites;
using Talvotor.Core.ViewModels.OfferDetails;
using Talvotor.Core.ViewModels.Offers.Items;
using Talvotor.Core.ViewModels.Offers.OfferProducts.Items;
using Talvotor.Core.ViewModels.Offers.OffersFilters.Items;

namespace Talvotor.Tests.Core;

/// <summary>
/// Runs on the registrations of App.Initialize() in a fresh container; shares static settings with the API tests.
/// </summary>
[Collection("ApiSettings")]
public class AppTests
{
    public AppTests()
    {
        Environment.SetEnvironmentVariable("MAUI_PREFERENCES_DIR", Path.Combine(Path.GetTempPath(), $"talvotor-tests-{Environment.ProcessId}"));
        MvxIoCProvider.Initialize();
        new App().Initialize();
    }

    [Theory]
    [InlineData("BonusTotal", "Basket", "Бонусов на счёте:")]
    [InlineData("Yes", null, "Да")]
    [InlineData("NoSuchKey", "Basket", "")]
    [InlineData("Yes", "NoSuchResource", "")]
    public void Resx_converter_reads_the_key_from_the_named_resource_or_the_common_one(string key, string? resource, string expected) =>
        Assert.Equal(expected, new ResxValueConverter().Convert(key, typeof(string), resource!, CultureInfo.CurrentUICulture));

    [Theory]
    [InlineData("disclist://", typeof(CouponsRootViewModel))]
    [InlineData("fav", typeof(FavouritesViewModel))]
    [InlineData("nope://id=1", null)]
    public void Deeplink_key_opens_the_view_model_registered_for_it(string deeplink, Type? expected)
    {
        var lookup = Mvx.IoCProvider!.Resolve<IViewModelLookupService>();
        var key = deeplink.ParseDeeplink().Item1;

        Assert.Equal(expected != null, lookup.IsRegisteredDeeplink(key));
        if (expected != null)
            Assert.Equal(expected, lookup.ResolveDeeplink(key));
    }

    [Theory]
    [InlineData("offer://id=42&name=a%20b", "offer", "", "id=42;name=a b")]
    [InlineData("dir://music/vinyl/id=7", "dir", "music|vinyl|id=7", "id=7")]
    [InlineData("key=1", "key=1", "", "")]
    [InlineData("a", "a", "", "")]
    public void Deeplink_splits_into_scheme_segments_and_query(string deeplink, string scheme, string segments, string query)
    {
        var (parsedScheme, routing, parameters) = deeplink.ParseDeeplink();

        Assert.Equal(scheme, parsedScheme);
        Assert.Equal(segments, string.Join("|", routing));
        Assert.Equal(query, string.Join(";", parameters.Select(p => $"{p.Key}={p.Value}")));
    }

    [Fact]
    public async Task Deeplink_navigation_shows_the_registered_view_model_prepared_with_the_link_data()
    {
        var ioc = Mvx.IoCProvider!;
        var presenter = new Presenter();
        var offers = new Offers();
        var navigation = new NavigationService(new MvxViewModelLoader(ioc), new MvxViewDispatcher(presenter), ioc);
        ioc.RegisterSingleton<IMvxNavigationService>(navigation);
        ioc.RegisterSingleton<INavigationService>(navigation);
        ioc.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
        ioc.RegisterSingleton<IUserDialogs>(new Dialogs());
        ioc.RegisterSingleton<IOffersVmService>(offers);
        AppSettings.AppReady = true;
        try
        {
            await ioc.Resolve<IDeeplinkNavigationVmService>().NavigateTo("offer://id=101");
        }
        finally
        {
            AppSettings.AppReady = false;
        }

        Assert.IsType<OfferDetailsViewModel>(Assert.Single(presenter.Shown));
        Assert.Equal("101", offers.RequestedOfferId);
    }

    private sealed class Presenter : IMvxViewPresenter
    {
        public List<IMvxViewModel> Shown { get; } = new();
        public Task<bool> Show(MvxViewModelRequest request)
        {
            Shown.Add(((MvxViewModelInstanceRequest)request).ViewModelInstance);
            return Task.FromResult(true);
        }
        public Task<bool> Close(IMvxViewModel viewModel) => Task.FromResult(true);
        public Task<bool> ChangePresentation(MvxPresentationHint hint) => Task.FromResult(true);
    }

    private sealed class Dialogs : IUserDialogs
    {
        public Task Alert(string message) => Task.CompletedTask;
        public Task Error(string message) => Task.CompletedTask;
        public Task<bool> TwoButtons(string text, string positiveDialogButtonText, string negativeDialogButtonText, Action positiveButtonAction = null!,
            Action negativeButtonAction = null!, PositiveButtonLocation positiveButtonLocation = PositiveButtonLocation.Right) => Task.FromResult(false);
        public void OpenAppMarketPage() { }
        public void RequestReview() { }
    }

    /// <summary>
    /// Offers without a backend: records the offer asked for and finds none.
    /// </summary>
    private sealed class Offers : IOffersVmService
    {
        public string? RequestedOfferId { get; private set; }
        public Task<OfferItemVm> GetOfferDetails(string offerId, CancellationTokenSource cancellationTokenSource)
        {
            RequestedOfferId = offerId;
            return Task.FromResult<OfferItemVm>(null!);
        }
        public Task<List<OfferItemVm>> GetOfferItems(int page, int pageSize, string[] storeIds, string[] categoriesIds, string[] categoryParentIds, CancellationTokenSource cancellationTokenSource) => throw new NotSupportedException();
        public Task<OfferProductsListVm> GetOfferProducts(OfferItemVm offer, string storeId, int page, int pageSize, CancellationTokenSource cancellationTokenSource) => throw new NotSupportedException();
        public Task<OfferProductItemVm> GetOfferProductDetails(int productId, string daysBeforeEnd, CancellationTokenSource cancellationTokenSource) => throw new NotSupportedException();
        public Task<List<OfferCategoryItemVm>> GetOfferCategories(CancellationTokenSource cancellationTokenSource) => throw new NotSupportedException();
    }
}
