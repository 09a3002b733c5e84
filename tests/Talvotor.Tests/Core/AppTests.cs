using System.Globalization;
using MvvmCross;
using MvvmCross.IoC;
using Talvotor.Core;
using Talvotor.Core.Extensions;
using Talvotor.Core.Services.ViewModelLookup;
using Talvotor.Core.ValueConverters;
using Talvotor.Core.ViewModels.Coupons;
using Talvotor.Core.ViewModels.Favourites;
using Talvotor.Core.ViewModels.OfferDetails;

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
    [InlineData("offer://id=42", typeof(OfferDetailsViewModel))]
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
}
