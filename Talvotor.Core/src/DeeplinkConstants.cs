/*
 * Path keys for deep links, one per view model that App registers with the lookup service, e.g.
 * "dir" for the product listing.
 */
namespace Talvotor.Core;

public class DeeplinkConstants
{
    public const string OfferDetails = "offer";
    public const string OffersList = "promolist";
    public const string OfferProducts = "dir";
    public const string OfferProductDetails = "product";
    public const string Coupons = "disclist";
    public const string CouponDetails = "disc_promo";
    public const string CouponGiftDetails = "disc_gift";
    public const string FullProfile = "profile";
    public const string Favourites = "fav";
}
