/*
 * Drives API services against LocalServer and checks the exact HTTP traffic they send and the
 * errors they raise. Each test points the static ApiSettings hosts at a fresh server, calls one
 * service method, then compares the recorded method, raw URL, body or headers with fixed strings.
 */
using System.Net;
using Talvotor.API;
using Talvotor.API.Exceptions;
using Talvotor.API.Models.Request;
using Talvotor.API.Services.Basket;
using Talvotor.API.Services.Cabinet;
using Talvotor.API.Services.CRM;

namespace Talvotor.Tests.Api;

/// <summary>
/// Requests that really go out to a server on 127.0.0.1. ApiSettings is static, so every test that
/// sets it runs in this collection, one at a time.
/// </summary>
[Collection("ApiSettings")]
public class ConnectionTests
{
    [Fact]
    public async Task FailedStatus_ThrowsConnectionException_WithCodeAndContent()
    {
        // A 404 with a plain-text body; the exception must carry both the status code and this
        // text.
        using var server = new LocalServer(404, "Клиент не найден");
        ApiSettings.CabinetHost = server.Url + "/apic";
        ApiSettings.ApiKey = "k";

        var error = await Assert.ThrowsAsync<ConnectionException>(
            () => new CabinetService().AuthCodeSend("+77011234567", new CancellationTokenSource()));

        Assert.Equal(HttpStatusCode.NotFound, error.RequestResult.ResponseCode);
        Assert.False(error.RequestResult.IsSuccessStatusCode());
        Assert.Equal("Клиент не найден", await error.RequestResult.ResponseContent.ReadAsStringAsync());
        Assert.Equal("Клиент не найден", error.LocalizedMessage);
        var request = Assert.Single(server.Requests);
        // The phone goes in a form body, not the query, and its "+" is escaped to %2B so it is not
        // read as a space.
        Assert.Equal(("POST", "/apic/authcode/send", "apiKey=k&mobile=%2B77011234567"), (request.Method, request.RawUrl, request.Body));
    }

    [Fact]
    public async Task Query_IsComposedAndEscaped()
    {
        using var server = new LocalServer(200, "{}");
        ApiSettings.CabinetHost = server.Url + "/apic";
        ApiSettings.CrmHost = server.Url + "/api/v5/";
        ApiSettings.ApiKey = "k";
        ApiSettings.SiteId = "s";

        // Expected escaping: space as %20, "&" as %26, "=" as %3D, the Cyrillic letter as its two
        // UTF-8 bytes %D0%B4, and the token's "+" and "/" as %2B and %2F.
        await new CabinetService().Info("a b&c=д", "t+1/2", new CancellationTokenSource());
        await new CabinetService().OptionsGet("d", "t", new CancellationTokenSource());
        await new CRMService().GetCustomer(phone: "+77011234567");

        // The CRM path keeps the brackets of filter[name] unescaped, and its apiKey is not the "k"
        // set in ApiSettings.ApiKey.
        Assert.Equal(new[]
        {
            "/apic/info?deviceId=a%20b%26c%3D%D0%B4&customerToken=t%2B1%2F2&apiKey=k&siteId=s",
            "/apic/options?apiKey=k&deviceId=d&customerToken=t",
            "/api/v5/customers?filter[name]=%2B77011234567&apiKey=YOUR_CRM_API_KEY"
        }, server.Requests.Select(r => r.RawUrl));
    }

    [Fact]
    public async Task CancelledByCallersToken_IsReportedAsReplaced()
    {
        // The server holds its answer for 3000 ms while the token fires after 200 ms, so the call
        // is cancelled mid-request.
        using var server = new LocalServer(200, "{\"Quantity\":2}", delayMs: 3000);
        ApiSettings.CatalogueHost = server.Url + "/v2/";
        ApiSettings.DeviceToken = Guid.NewGuid();
        var cancellation = new CancellationTokenSource(200);

        var error = await Assert.ThrowsAsync<ConnectionException>(
            () => new BasketService().ChangeQuantity("p 1", 2, cancellation.Token));

        Assert.True(error.RequestResult.RequestCanceled);
        // A cancellation coming from the caller's own token is classified as Replaced.
        Assert.Equal(RequestCancelReason.Replaced, error.RequestResult.RequestCancelReason);
        var request = Assert.Single(server.Requests);
        Assert.Equal("/v2/basket/items/p%201", request.RawUrl);
        Assert.Equal(ApiSettings.DeviceToken.ToString(), request.Headers["DeviceToken"]);
    }
}
