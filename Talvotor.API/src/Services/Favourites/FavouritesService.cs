/*
 * Reads, adds and removes a customer's wishlist entries on the products host through the /wishlist
 * path, wrapping the string list that reads and adds return in a FavouritesResponce.
 */
using Talvotor.API.Models.Favourites;
using Talvotor.API.Services.Base;
using MvvmCross.Logging;

namespace Talvotor.API.Services.Favourites;

public class FavouritesService : BaseService, IFavouritesService
{
    public override Uri Host => new(ApiSettings.ProductsHost);

    protected string WISHLIST = "wishlist";

    public FavouritesService()
        : base(new OAuthConnectionService(), MvxLogHost.Default)
    { }

    public async Task<FavouritesResponce> GetFromFavourites(string customerId, CancellationTokenSource cancellationTokenSource)
    {
        var parameters = new Dictionary<string, string>
        {
            {"customer_id",customerId }
        };

        // Sends the customer id as the customer_id parameter.
        return new FavouritesResponce(await Get<List<string>>($"/{WISHLIST}", parameters,
            cancellationToken: cancellationTokenSource.Token));
    }

    public async Task<FavouritesResponce> PutToFavourites(string customerId, string productId, CancellationTokenSource cancellationTokenSource)
    {
        // Adding sends both ids in the request body rather than as parameters.
        return new FavouritesResponce(await Post<List<string>>($"/{WISHLIST}", ToStringContent(new
        {
            customer_id = customerId,
            product_id = productId
        }), cancellationToken: cancellationTokenSource.Token));
    }

    public async Task DeleteFromFavourites(string customerId, string productId, CancellationTokenSource cancellationTokenSource)
    {
        // Deleting puts the product id in the path and the customer id in the query, sends a body
        // built from an empty object and returns no list.
        await Delete($"/{WISHLIST}/{productId}?customer_id={customerId}", ToStringContent(new object()), cancellationToken: cancellationTokenSource.Token);
    }
}
