/*
 * Compile-time constants shared across the app: service keys and endpoint identifiers, a payment
 * host, the old and new names of the capital (MainViewModel uses them to rewrite a stored city)
 * and a phone number length.
 */
namespace Talvotor.Core
{
    public class AppConstants
    {
        public const string YandexMapsSdkKey = "<YANDEX_MAPS_SDK_KEY>";
        public const string MindboxAndroidId = "<MINDBOX_ANDROID_ENDPOINT_ID>";

        public const string MindboxIOSId = "<MINDBOX_IOS_ENDPOINT_ID>";
        public const string MindboxDomain = "api.mindbox.ru";

        public const string XApiKey = "<X_API_KEY>";

        public const string EpayPaymentHost = "https://payment.shop.example";

        public const string OldCapitalName = "Нур-Султан";
        public const string NewCapitalName = "Астана";
        public const int PhoneNumberLength = 18;
    }
}
