/*
 * Turns shop events into platform analytics bundles: basket changes, product and category views,
 * cart views and purchases. For several of these events it also forwards the event to the Mindbox
 * service passed to the constructor. Subclasses supply the event names, the bundle keys, the
 * bundle factory and the final LogEvent sink; this class only decides which keys are filled and
 * with what values. Each item starts from CreateDefaultBundle and gets extras such as quantity or
 * index. It then goes under the Items key of an outer bundle that may carry currency and value.
 * Favourites, basket clearing, basket updates, auth and registration go to Mindbox only.
 */
using System.Collections.Generic;
using System.Linq;
using Talvotor.Core.Extensions;
using Talvotor.Core.Model.Analytics;

namespace Talvotor.Core.Services.AnalyticsService
{
    /// <summary>
    /// TBundle is bound to BundleBase of itself so that the chained Put calls return the concrete
    /// bundle type that LogEvent and PutArray expect.
    /// </summary>
    public abstract class AnaliticsServiceBase<TBundle> : IAnalyticsService where TBundle : BundleBase<TBundle>
    {
        /// <summary>
        /// Every bundle that carries a currency uses this fixed code; no currency is read from the
        /// product.
        /// </summary>
        private const string Currency = "KZT";

        /// <summary>
        /// The Event_ and Bundle_ properties supply the names the subclass's backend expects, so
        /// the same event logic serves each platform without hard-coded keys.
        /// </summary>
        protected abstract string Event_AddToCart { get; }

        protected abstract string Event_RemoveFromCart { get; }

        protected abstract string Event_SelectItem { get; }

        protected abstract string Event_ViewItemList { get; }

        protected abstract string Event_Purchase { get; }

        protected abstract string Event_ViewItem { get; }

        protected abstract string Event_ViewCart { get; }

        protected abstract string Bundle_ItemId { get; }

        protected abstract string Bundle_ItemName { get; }

        protected abstract string Bundle_Price { get; }

        protected abstract string Bundle_ItemCategory { get; }

        protected abstract string Bundle_ItemCategory2 { get; }

        protected abstract string Bundle_ItemCategory3 { get; }

        protected abstract string Bundle_ItemListId { get; }

        protected abstract string Bundle_ItemListName { get; }

        protected abstract string Bundle_Quantity { get; }

        protected abstract string Bundle_Items { get; }

        protected abstract string Bundle_Index { get; }

        protected abstract string Bundle_Currency { get; }

        protected abstract string Bundle_Value { get; }

        protected abstract string Bundle_Affiliation { get; }

        public abstract string PlatformName { get; }

        public AnaliticsServiceBase(IMindboxAnalytics mindbox)
        {
            _mindbox = mindbox;
        }

        /// <summary>
        /// Receives every finished bundle built here; Mindbox forwarding is a separate call on
        /// _mindbox made after this returns.
        /// </summary>
        public abstract void LogEvent(string eventName, TBundle bundle);

        private readonly IMindboxAnalytics _mindbox;
        public abstract void SetUserId(string userId);
        /// <summary>
        /// Must return a new, empty bundle each time, because every item bundle and every outer
        /// bundle is built on its own instance.
        /// </summary>
        public abstract TBundle CreateBundle();

        public virtual void OnAddToBasketEvent(AnalyticsProduct product)
        {
            if (product is null)
            {
                return;
            }

            // Quantity is always 1 here, and Value below is the single unit price, whatever the
            // product's own Quantity is.
            var itemObject = CreateDefaultBundle(product)
                .PutLong(Bundle_Quantity, 1);
            var bundle = CreateBundle()
                .PutString(Bundle_Currency, Currency)
                .PutDouble(Bundle_Value, product.Price)
                .PutArray(Bundle_Items, new[] { itemObject });
            
            LogEvent(Event_AddToCart, bundle);
            _mindbox.AddToBasket(product);
        }

        public virtual void OnDeleteFromBasketEvent(AnalyticsProduct product)
        {
            if (product is null)
            {
                return;
            }

            var itemObject = CreateDefaultBundle(product);
            var bundle = CreateBundle()
                .PutString(Bundle_Currency, Currency)
                .PutDouble(Bundle_Value, product.Price * product.Quantity)
                .PutArray(Bundle_Items, new[] { itemObject });
            
            LogEvent(Event_RemoveFromCart, bundle);
            _mindbox.DeleteFromBasket(product);
        }

        public virtual void OnClickProductEvent(AnalyticsProduct product)
        {
            if (product is null)
            {
                return;
            }

            var defaultBundle = CreateDefaultBundle(product).PutLong(Bundle_Quantity, 1);
            var bundle = CreateBundle().PutArray(Bundle_Items, new[] { defaultBundle });
            
            LogEvent(Event_SelectItem, bundle);
        }

        public virtual void OnShowProductsInCategoryEvent(IEnumerable<AnalyticsProduct> products)
        {
            if (products.IsNullOrEmpty())
            {
                return;
            }

            // Positions are 1-based in enumeration order, so three products get index 1, 2 and 3.
            int i = 1;
            var itemsBundle = new List<TBundle>();
            foreach (var product in products)
            {
                var itemObject = CreateDefaultBundle(product)
                    .PutInt(Bundle_Index, i++);
                itemsBundle.Add(itemObject);
            }
            var bundle = CreateBundle().PutArray(Bundle_Items, itemsBundle.ToArray());
            
            LogEvent(Event_ViewItemList, bundle);

            // Only the first product is checked. When its Context is exactly "Listing", Mindbox
            // records a category view using that product's Category1.
            if (products.FirstOrDefault()?.Context == "Listing")
            {
                _mindbox.ShowCategory(products.FirstOrDefault().Category1);
            }
        }

        public virtual void OnPurchaseEvent(IEnumerable<AnalyticsProduct> products, double totalPrice)
        {
            if (products.IsNullOrEmpty())
            {
                return;
            }
            
            var itemsBundle = products
                .Select(p => CreateDefaultBundle(p).PutLong(Bundle_Quantity, (long)p.Quantity))
                .ToArray();

            var bundle = CreateBundle()
                .PutString(Bundle_Affiliation, PlatformName)
                .PutString(Bundle_Currency, Currency)
                .PutDouble(Bundle_Value, totalPrice)
                .PutArray(Bundle_Items, itemsBundle);
            
            LogEvent(Event_Purchase, bundle);
        }

        public virtual void OnShowProductDetail(AnalyticsProduct product)
        {
            if (product is null)
            {
                return;
            }
            
            var itemObject = CreateDefaultBundle(product);
            var bundle = CreateBundle()
                .PutString(Bundle_Currency, Currency)
                .PutDouble(Bundle_Value, product.Price)
                .PutArray(Bundle_Items, new[] { itemObject });
            
            LogEvent(Event_ViewItem, bundle);
            _mindbox.ShowProduct(product.Id);
        }

        public virtual void OnAddToFavouritesEvent(AnalyticsProduct product)
        {
            // The product goes to Mindbox without a null check, and nothing is sent through
            // LogEvent.
            _mindbox.AddToFavourites(product);
        }

        public virtual void OnDeleteFromFavouritesEvent(AnalyticsProduct product)
        {
            _mindbox.DeleteFromFavourites(product);
        }

        public virtual void OnShowCart(IEnumerable<AnalyticsProduct> products)
        {
            if (products.IsNullOrEmpty())
            {
                return;
            }

            var itemsBundle = new List<TBundle>();
            double totalPrice = 0;
            foreach (var product in products)
            {
                var itemObject = CreateDefaultBundle(product).PutLong(Bundle_Quantity, (long)product.Quantity);

                itemsBundle.Add(itemObject);
                // The total uses the unrounded Quantity while the item's quantity key is cast. If
                // quantity is 1.5 at price 200, Value grows by 300 but the item shows 1.
                totalPrice += product.Quantity * product.Price;
            }
            var bundle = CreateBundle()
                .PutString(Bundle_Currency, Currency)
                .PutDouble(Bundle_Value, totalPrice)
                .PutArray(Bundle_Items, itemsBundle.ToArray());

            LogEvent(Event_ViewCart, bundle);
        }

        public virtual void OnEmptyBasket()
        {
            _mindbox.EmptyBasket();
        }

        public virtual void OnUpdateBusketItems(IEnumerable<AnalyticsProduct> product)
        {
            // A null or empty sequence skips the Mindbox update entirely.
            if (!product.IsNullOrEmpty())
            {
                _mindbox.UpdateBasket(product);
            }
        }

        public virtual void OnAuth(string customerid)
        {
            _mindbox.Auth(customerid);
        }

        public virtual void OnRegistration(string customerId, string email, string mobilePhone, string cityId, bool isAgreeSms, bool isAgreeEmail)
        {
            _mindbox.Registration(customerId, email, mobilePhone, cityId, isAgreeSms, isAgreeEmail);
        }

        public virtual void SetUser(string userId)
        {
            SetUserId(userId);
        }


        /// <summary>
        /// Fills the shared item fields on one bundle and ignores the Put return values. Put
        /// implementations must therefore write into the bundle they are called on, or these fields
        /// are lost.
        /// </summary>
        private TBundle CreateDefaultBundle(AnalyticsProduct product)
        {
            var itemObject = CreateBundle();
            itemObject.PutString(Bundle_ItemId, product.Id);
            itemObject.PutString(Bundle_ItemName, product.Name);
            itemObject.PutDouble(Bundle_Price, product.Price);
            itemObject.PutString(Bundle_ItemCategory, product.Category1);
            itemObject.PutString(Bundle_ItemCategory2, product.Category2);
            itemObject.PutString(Bundle_ItemCategory3, product.Category3);
            itemObject.PutString(Bundle_ItemListId, product.Context);
            itemObject.PutString(Bundle_ItemListName, product.ContextData);
            return itemObject;
        }
    }
}
