// Stand-in for the shop's backends: starts the local server, points ApiSettings at it, and holds what the endpoints share.
using System.Text;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Talvotor.API;

namespace Talvotor.Server;

public static class ShopServer
{
    #region hosts
    // Each backend host under its own prefix, followed by the path its default host has (trailing slash kept).
    public const string Cabinet = "/cabinet/apic";
    public const string Achievements = "/achievements/apic";
    public const string AppSettings = "/appsettings/v2/";
    public const string Crm = "/crm/api/v5/";
    public const string Crm2 = "/crm2/v1/mobile/";
    public const string Catalogue = "/catalogue/v2/";
    public const string Customer = "/customer/";
    public const string Products = "/products";
    #endregion

    private static readonly object Gate = new();
    private static Task<string>? _started;

    internal static readonly JsonSerializerSettings Json = new() { Converters = { new StringEnumConverter() } };

    /// <summary>
    /// The running server's data: customers, codes sent, baskets, orders... Handlers change it under its lock.
    /// </summary>
    public static ShopState State { get; private set; } = null!;

    /// <summary>
    /// Starts the server on the given URL (port 0 takes a free port) and returns the bound base address,
    /// e.g. "http://127.0.0.1:5080". One server a process: later calls return the running one's address.
    /// </summary>
    public static Task<string> Start(string url)
    {
        lock (Gate)
        {
            return _started ??= Run(url);
        }
    }

    /// <summary>
    /// Points every host setting of ApiSettings at the server running at baseAddress.
    /// </summary>
    public static void PointApiSettingsAt(string baseAddress)
    {
        var root = baseAddress.TrimEnd('/');
        ApiSettings.CabinetHost = root + Cabinet;
        ApiSettings.AchievementsHost = root + Achievements;
        ApiSettings.AppSettingsHost = root + AppSettings;
        ApiSettings.CrmHost = root + Crm;
        ApiSettings.Crm2Host = root + Crm2;
        ApiSettings.CatalogueHost = root + Catalogue;
        ApiSettings.CustomerHost = root + Customer;
        ApiSettings.ProductsHost = root + Products;
    }

    private static async Task<string> Run(string url)
    {
        State = ShopState.Load(Path.Combine(AppContext.BaseDirectory, "shop-data.json"));
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls(url);
        var app = builder.Build();

        CabinetEndpoints.Map(app.MapGroup(Cabinet));
        AchievementsEndpoints.Map(app.MapGroup(Achievements), app.MapGroup(AppSettings.TrimEnd('/')));
        CrmEndpoints.Map(app.MapGroup(Crm.TrimEnd('/')), app.MapGroup(Crm2.TrimEnd('/')));
        CatalogueEndpoints.Map(app.MapGroup(Catalogue.TrimEnd('/')));
        CustomerEndpoints.Map(app.MapGroup(Customer.TrimEnd('/')));
        ProductsEndpoints.Map(app.MapGroup(Products));

        await app.StartAsync();
        return app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First();
    }

    #region helpers
    internal static IResult Ok(object? value) =>
        Results.Text(JsonConvert.SerializeObject(value, Json), "application/json", Encoding.UTF8);

    /// <summary>
    /// An error in the shape the core reads: {"Messages":{"Error":[{"Code":..,"Message":..}]}}.
    /// </summary>
    internal static IResult Error(int status, string message) =>
        Results.Text(JsonConvert.SerializeObject(new { Messages = new { Error = new[] { new { Code = status, Message = message } } } }),
            "application/json", Encoding.UTF8, status);

    /// <summary>
    /// Maps a handler that gets the request's values already read and runs under the state's lock.
    /// </summary>
    internal static void Map(this IEndpointRouteBuilder routes, string verb, string pattern, Func<Call, IResult> handler) =>
        routes.MapMethods(pattern, new[] { verb }, async (HttpContext context) =>
        {
            var call = new Call(context.Request);
            if (context.Request.HasFormContentType)
            {
                call.Form = await context.Request.ReadFormAsync();
            }
            else
            {
                call.Body = await new StreamReader(context.Request.Body).ReadToEndAsync();
            }
            lock (State)
            {
                return handler(call);
            }
        });
    #endregion
}

/// <summary>
/// One request's values: route values, then query, then form fields by name; the body as text.
/// </summary>
internal sealed class Call(HttpRequest request)
{
    public HttpRequest Request { get; } = request;
    public IFormCollection? Form { get; set; }
    public string Body { get; set; } = string.Empty;

    public string? this[string key] =>
        Request.RouteValues.TryGetValue(key, out var route) ? route?.ToString()
        : Request.Query.TryGetValue(key, out var query) ? query.ToString()
        : Form != null && Form.TryGetValue(key, out var field) ? field.ToString()
        : null;

    public T Json<T>() => JsonConvert.DeserializeObject<T>(Body, ShopServer.Json)!;

    public string? Header(string name) => Request.Headers.TryGetValue(name, out var value) ? value.ToString() : null;
}
