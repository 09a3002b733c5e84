/*
 * Mindbox side of analytics. Each public method wraps its arguments in a request model and
 * serializes the model to JSON. It then passes the JSON, with a fixed operation name from
 * MindboxConstants, to the subclass's LogEvent. No state is kept between calls, and the methods do
 * no argument checks of their own.
 */
using System.Collections.Generic;
using Talvotor.Core.Model.Analytics;
using Talvotor.Core.Model.Mindbox.Request;
using Newtonsoft.Json;

namespace Talvotor.Core.Services.AnalyticsService
{
    public abstract class MindboxAnalyticsServiceBase : IMindboxAnalytics
    {
        public void AddToBasket(AnalyticsProduct product)
        {
            var json = ToJson(new AddProductToBasketRequestModel(product));
            LogEvent(MindboxConstants.MindboxAddToCart, json);
        }
        public void DeleteFromBasket(AnalyticsProduct product)
        {
            // The delete request carries only the id and the price as text. ToString without a
            // format provider uses the current culture, so the decimal separator depends on the
            // device settings.
            var json = ToJson(new BasketDeleteRequestModel(product.Id, product.Price.ToString()));
            LogEvent(MindboxConstants.MindboxDeleteFormCart, json);
        }

        public void Auth(string customerId)
        {
            var json = ToJson(new CustomerRequstModel(customerId));
            LogEvent(MindboxConstants.MindboxAuthOperation, json);
        }

        public void AddToFavourites(AnalyticsProduct product)
        {
            var json = ToJson(new AddProductToFavouritesRequestModel(product));
            LogEvent(MindboxConstants.MindboxAddToFavourites, json);
        }

        public void DeleteFromFavourites(AnalyticsProduct product)
        {
            var json = ToJson(new DeleteProductFromFavouritesRequestModel(product));
            LogEvent(MindboxConstants.MindboxDeleteFromFavourites, json);
        }

        public void EmptyBasket()
        {
            var json = ToJson(new EmptyBasketRequestModel());
            LogEvent(MindboxConstants.MindboxEmptyCart, json);
        }

        public void Registration(string customerId, string email, string phone, string cityId, bool isAgreeSms, bool isAgreeEmail)
        {
            var json = ToJson(new RegistrationRequestModel(customerId, email, phone, cityId, isAgreeSms, isAgreeEmail));
            LogEvent(MindboxConstants.MindboxRegOperation, json);
        }

        public void ShowCategory(string categoryId)
        {
            var json = ToJson(new ViewProductCategoryRequestModel(categoryId));
            LogEvent(MindboxConstants.MindboxViewCategory, json);
        }

        public void ShowProduct(string productId)
        {
            var json = ToJson(new ViewProductRequestModel(productId));
            LogEvent(MindboxConstants.MindboxViewProduct, json);
        }

        public void UpdateBasket(IEnumerable<AnalyticsProduct> products)
        {
            var json = ToJson(new BasketUpdateRequestModel(products));
            LogEvent(MindboxConstants.MindboxSetCart, json);
        }

        /// <summary>
        /// Subclasses deliver the operation name and JSON body to wherever their platform sends
        /// Mindbox events.
        /// </summary>
        public abstract void LogEvent(string constant, string json);

        private static string ToJson(object @object)
        {
            // Null properties are left out of the output rather than written as null, and the JSON
            // is indented.
            return JsonConvert.SerializeObject(@object, Formatting.Indented, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        }
    }
}
