/*
 * Checks how API responses become models: empty or null coupon answers, coupon image paths, a
 * field holding one object or an array, and search categories. Two tests go through LocalServer
 * and CabinetService; the rest deserialize JSON directly with Newtonsoft.Json.
 */
using Newtonsoft.Json;
using Talvotor.API;
using Talvotor.API.Models.Catalogue;
using Talvotor.API.Models.Customer;
using Talvotor.API.Services.Cabinet;

namespace Talvotor.Tests.Api;

[Collection("ApiSettings")]
public class ParsingTests
{
    /// <summary>
    /// An empty 204, a JSON null and a null Coupons property must all give null rather than an
    /// empty list.
    /// </summary>
    [Theory]
    [InlineData(204, "")]
    [InlineData(200, "null")]
    [InlineData(200, "{\"Coupons\":null}")]
    public async Task Coupons_WithNoContentOrNull_GiveNull(int status, string body)
    {
        using var server = new LocalServer(status, body);
        ApiSettings.CabinetHost = server.Url + "/apic";

        Assert.Null(await new CabinetService().GetCoupons("t", "d", new CancellationTokenSource()));
    }

    [Fact]
    public async Task Coupons_ImagePath_PointsAtTheCabinetHost()
    {
        using var server = new LocalServer(200, "{\"Coupons\":[{\"ImagePath\":\"/img/7.png\"}]}");
        ApiSettings.CabinetHost = server.Url + "/apic";
        ApiSettings.ApiKey = "k";

        var coupon = Assert.Single((await new CabinetService().GetCoupons("t", "d", new CancellationTokenSource()))!);

        // The relative path is resolved against the host root, not the /apic path, and the apiKey
        // is appended as a query.
        Assert.Equal(server.Url + "/img/7.png?apiKey=k", coupon.ImagePath);
    }

    [Theory]
    [InlineData("{\"Key\":\"A\"}", 1)]
    [InlineData("[{\"Key\":\"A\"},{\"Key\":\"B\"}]", 2)]
    [InlineData("null", null)]
    [InlineData("\"\"", null)]
    public void SingleOrArrayField_GivesAList(string coupon, int? count)
    {
        var preview = JsonConvert.DeserializeObject<CustomerTransactionPreview>(
            "{\"LS\":{\"Sale\":{\"Coupons\":{\"Coupon\":" + coupon + "}}}}")!;

        // One object gives a one-item list, an array keeps its items, and null or an empty string
        // leave the list null.
        Assert.Equal(count, preview.AppliedCoupons?.Count);
        Assert.DoesNotContain(null, preview.AppliedCoupons ?? new());
    }

    [Fact]
    public void SearchResult_Categories_AreTheServersList()
    {
        var result = JsonConvert.DeserializeObject<SearchResult>("{\"Categories\":[\"Books\",\"Fiction\",\"Crime\"]}")!;

        Assert.Equal(new[] { "Books", "Fiction", "Crime" }, result.Categories);
    }
}
