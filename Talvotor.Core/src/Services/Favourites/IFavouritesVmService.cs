/*
 * Declares favourites calls by customer and product id: read the list as bindable product items,
 * add, remove, and read a local HashSet of strings synchronously.
 */
using Talvotor.Core.ViewModels.Offers.OfferProducts.Items;
using MvvmCross.ViewModels;

namespace Talvotor.Core.Services.Favourites;

public interface IFavouritesVmService
{
    Task<MvxObservableCollection<OfferProductItemVm>> GetFromFavourites(string customerId, CancellationTokenSource token);
    Task<bool> PutToFavourites(string customerId, string productId, CancellationTokenSource token);
    Task<bool> DeleteFromFavourites(string customerId, string productId, CancellationTokenSource token);
    HashSet<string> GetLocalFavouritesItems();
}
