namespace Talvotor.API.Model.Analytics
{
    /// <summary>
    /// Values follow declaration order from 0, so reordering changes any stored numbers.
    /// </summary>
    public enum ProductItemContextType
    {
        Search,
        Offer,
        Listing,
        Deeplink,
        Basket,
        Favourites,
        Catalogue,
        /// <summary>
        /// The same contexts under the names the view models use.
        /// </summary>
        CatalogSearch = Search,
        Promotion = Offer,
        FROM_BASKET = Basket
    }
}
