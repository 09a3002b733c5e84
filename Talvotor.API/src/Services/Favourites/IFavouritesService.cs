/*
 * Contract for a customer's favourite products: get, add and remove. Adding returns a
 * FavouritesResponce like the get call, while removing returns nothing.
 */
using Talvotor.API.Models.Favourites;
using System.Threading;
using System.Threading.Tasks;

namespace Talvotor.API.Services.Favourites
{
    public interface IFavouritesService
    {
        Task<FavouritesResponce> GetFromFavourites(string customerId, CancellationTokenSource cancellationTokenSource);
        Task<FavouritesResponce> PutToFavourites(string customerId, string productId, CancellationTokenSource cancellationTokenSource);
        Task DeleteFromFavourites(string customerId, string productId, CancellationTokenSource cancellationTokenSource);
    }
}
