/*
 * Favourite products listed as strings; the constructor keeps the given list reference, null
 * included.
 */
using System.Collections.Generic;

namespace Talvotor.API.Models.Favourites
{
    public class FavouritesResponce
    {
        public FavouritesResponce(List<string> favouriteProducts)
        {
            FavouriteProducts = favouriteProducts;
        }

        public List<string> FavouriteProducts { get; set; }
    }
}
