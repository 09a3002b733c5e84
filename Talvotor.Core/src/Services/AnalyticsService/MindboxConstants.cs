/*
 * Operation names used by MindboxAnalyticsServiceBase, plus a customer id key.
 */
namespace Talvotor.Core.Services.AnalyticsService
{
    public class MindboxConstants
    {
        public const string MindboxCustomerIdKey = "customerid";

        /// <summary>
        /// Each operation string is passed verbatim as the Mindbox operation name, so editing any
        /// text here changes which operation the events are sent as.
        /// </summary>
        public const string MindboxAuthOperation = "Website.AuthorizeCustomer";

        public const string MindboxRegOperation = "Website.RegisterCustomer";

        public const string MindboxViewProduct = "Website.ViewProduct";

        public const string MindboxViewCategory = "Website.ViewCategory";

        public const string MindboxSetCart = "Website.SetCart";

        public const string MindboxDeleteFormCart = "Website.SetCartdelete";

        public const string MindboxEmptyCart = "Website.SetCartEmpty";

        public const string MindboxAddToCart = "Website.Cartadd";

        public const string MindboxAddToFavourites = "Website.AddToWishList";

        public const string MindboxDeleteFromFavourites = "Website.RemoveFromWishList";
    }
}
