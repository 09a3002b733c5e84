/*
 * Exercises app-level pieces built on the App.Initialize() registrations: the resource-string
 * converter, deeplink parsing, the deeplink-to-view-model lookup and navigation through it. Each
 * test instance gets a new VmHost and so its own container. AppSettings.AppReady is static, so it
 * is switched on only around the navigation call and reset in finally for the rest of the
 * collection.
 */
using System.Globalization;
using Talvotor.Core;
using Talvotor.Core.Extensions;
using Talvotor.Core.Services.DeeplinkNavigation;
using Talvotor.Core.Services.Offers;
using Talvotor.Core.Services.ViewModelLookup;
using Talvotor.Core.ValueConverters;
using Talvotor.Core.ViewModels.Coupons;
using Talvotor.Core.ViewModels.Favourites;
using Talvotor.Core.ViewModels.OfferDetails;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Core;

/// <summary>
/// Runs on the registrations of App.Initialize() in a fresh container; shares static settings with the API tests.
/// </summary>
[Collection("ApiSettings")]
public class AppTests
{
    private readonly VmHost _host = new();

    /// <summary>
    /// A null resource falls back to the common resource; an unknown key or resource name gives an
    /// empty string.
    /// </summary>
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
        var lookup = _host.Ioc.Resolve<IViewModelLookupService>();
        // Item1 of the parsed tuple is the scheme, which serves as the lookup key.
        var key = deeplink.ParseDeeplink().Item1;

        Assert.Equal(expected != null, lookup.IsRegisteredDeeplink(key));
        if (expected != null)
            Assert.Equal(expected, lookup.ResolveDeeplink(key));
    }

    /// <summary>
    /// Query values are unescaped; the last path segment stays a segment even when it looks like
    /// key=value, while the query still gets id=7; a repeated key keeps its first value, a key
    /// without "=" is dropped, and text without "://" is all scheme.
    /// </summary>
    [Theory]
    [InlineData("offer://id=42&name=a%20b", "offer", "", "id=42;name=a b")]
    [InlineData("dir://music/vinyl/id=7", "dir", "music|vinyl|id=7", "id=7")]
    [InlineData("offer://id=42&id=7&utm", "offer", "", "id=42")]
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
        var offers = _host.Replace<IOffersVmService>();
        AppSettings.AppReady = true;
        try
        {
            await _host.Ioc.Resolve<IDeeplinkNavigationVmService>().NavigateTo("offer://id=101");
        }
        finally
        {
            AppSettings.AppReady = false;
        }

        Assert.IsType<OfferDetailsViewModel>(Assert.Single(_host.Shown));
        // The id from the link reaches GetOfferDetails as the string "101".
        Assert.Equal("101", offers.Args(nameof(IOffersVmService.GetOfferDetails))[0]);
    }
}
