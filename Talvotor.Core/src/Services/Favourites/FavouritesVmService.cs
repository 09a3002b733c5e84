/*
 * Loads, adds and removes a customer's favourite products through the favourites API service, and
 * keeps a local set of favourite ids in FavouritesLocalStorage. Every server read replaces the
 * local set with the server's list. Adds and deletes change the local set first and then call the
 * server. Product details come from the inherited catalogue service, with prices moved to the
 * customer's own price before they are wrapped in item view models.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Talvotor.API.Exceptions;
using Talvotor.API.Models.Catalogue;
using Talvotor.API.Models.Favourites;
using Talvotor.API.Services.Favourites;
using Talvotor.Core.Extensions;
using Talvotor.Core.Services.Catalogue;
using Talvotor.Core.ViewModels.Offers.OfferProducts.Items;
using MvvmCross;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using MvvmCross.Commands;
using Talvotor.Core.Model;
using System.Threading;
using Talvotor.API.Services.CRM2;

namespace Talvotor.Core.Services.Favourites;

public class FavouritesVmService : CatalogueVmService, IFavouritesVmService
{
    private IFavouritesService _favouritesService => Mvx.IoCProvider.Resolve<IFavouritesService>();

    public FavouritesVmService()
    {
        _favouritesStorage = new FavouritesLocalStorage();
    }
    private FavouritesLocalStorage _favouritesStorage { get; set; }

    /// <summary>
    /// Returns an empty collection, not null, when the server has no favourites or a call fails.
    /// All product loads start together, and Task.WhenAll gives results in id-list order, so items
    /// keep the server's order; products that fail to load are left out.
    /// </summary>
    public async Task<MvxObservableCollection<OfferProductItemVm>> GetFromFavourites(string customerId,
        CancellationTokenSource token)
    {
        var items = new MvxObservableCollection<OfferProductItemVm>();

        try
        {
            var favourites = await _favouritesService.GetFromFavourites(customerId, token);
            if (favourites != null)
            {
                _favouritesStorage.SyncWithService(favourites);

                var favProducts = favourites.FavouriteProducts.AsParallel().AsOrdered()
                    .Select(x => LoadProductShortInfo(null, x));

                foreach (var product in await Task.WhenAll(favProducts))
                {
                    if (product != null)
                    {
                        items.Add(new OfferProductItemVm(product)
                        {
                            IsFavourite = true,
                            IsFavouriteClick = true
                        });
                    }
                }
            }
        }
        catch (ConnectionException ex)
        {
            OnConnectionException(ex);
        }
        catch (Exception ex)
        {
            OnException(ex);
        }

        return items;
    }

    public async Task<FavouritesResponce> GetIdsFromFavourites(string customerId, CancellationTokenSource token)
    {
        // Starts from an empty response so that failures return an empty id list instead of null.
        FavouritesResponce ids = new FavouritesResponce(new List<string>());
        try
        {
            var favourites = await _favouritesService.GetFromFavourites(customerId, token);
            if (favourites != null)
            {
                _favouritesStorage.SyncWithService(favourites);
                ids = favourites;
            }
        }
        catch (ConnectionException ex)
        {
            OnConnectionException(ex);
        }
        catch (Exception ex)
        {
            OnException(ex);
        }

        return ids;
    }

    /// <summary>
    /// When the customer's price differs, the current price moves into OldPrice unless OldPrice is
    /// already set. For example, Price 100 with no OldPrice and a customer price of 80 becomes
    /// Price 80 and OldPrice 100; an existing OldPrice of 120 stays. A null product returns at
    /// once, with no price query.
    /// </summary>
    public async Task<Product> LoadProductShortInfo(string groupId, string productId)
    {
        var product = await CatalogueService.LoadProductShortInfo(groupId, productId);

        if (product is null)
        {
            return product;
        }

        var customerRealPrice = await CustomerService.GetCustomerPrices(AppSettings.CustomerId, [product],  "www.galvalix.kz");
        if (!customerRealPrice.IsNullOrEmpty())
        {
            var actualPrice = customerRealPrice.First().GetNewPrice();
            if (product.Price != actualPrice)
            {
                product.OldPrice = product.OldPrice ?? product.Price;
                product.Price = actualPrice;
            }
        }

        return product;
    }

    /// <summary>
    /// The id is added locally before the server call and stays there even if the call fails.
    /// Returns true only when the list the server sends back contains the id; any exception gives
    /// false.
    /// </summary>
    public async Task<bool> PutToFavourites(string customerId, string productId, CancellationTokenSource token)
    {
        try
        {
            _favouritesStorage.PutId(productId);

            var favourites = await _favouritesService.PutToFavourites(customerId, productId, token);
            return favourites.FavouriteProducts.Contains(productId);
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Removes the id locally before the server call; true means only that the server call did not
    /// throw.
    /// </summary>
    public async Task<bool> DeleteFromFavourites(string customerId, string productId,
        CancellationTokenSource token)
    {
        try
        {
            _favouritesStorage.DeleteId(productId);

            await _favouritesService.DeleteFromFavourites(customerId, productId, token);
            return true;
        }
        catch
        {
            return false;
        }
    }
    public HashSet<string> GetLocalFavouritesItems()
    {
        return _favouritesStorage.GetFavItems();
    }
}

/// <summary>
/// Holds favourite ids in a HashSet, so adding an id twice or removing an absent one changes
/// nothing and returns false.
/// </summary>
public class FavouritesLocalStorage
{
    private HashSet<string> _favItems;
    public FavouritesLocalStorage()
    {
        _favItems = new HashSet<string>();
    }

    /// <summary>
    /// Returns the live set; once SyncWithService replaces it, a set obtained earlier no longer
    /// follows later changes.
    /// </summary>
    public HashSet<string> GetFavItems()
    {
        return _favItems;
    }
    /// <summary>
    /// Returns false when any local id is missing from the server list, then replaces the local set
    /// with the server list either way, so local {a, b} against server [b, c] gives false and {b,
    /// c}. A null server list leaves the set unchanged and returns true.
    /// </summary>
    public bool SyncWithService(FavouritesResponce responce)
    {
        bool synced = true;
        if (responce.FavouriteProducts != null)
        {
            _favItems.ForEach(f =>
            {
                if (!responce.FavouriteProducts.Contains(f))
                {
                    synced = false;
                }
            });
            _favItems = responce.FavouriteProducts.ToHashSet();
        }

        return synced;
    }
    public bool PutId(string id)
    {
        return _favItems.Add(id);
    }
    public bool DeleteId(string id)
    {
        return _favItems.Remove(id);
    }
}
