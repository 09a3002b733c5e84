// Stand-in for Google Play services and Firebase Messaging (Xamarin.GooglePlayServices.Base/.Tasks/.Auth.Api.Phone, Xamarin.Firebase.Messaging): services are present; a task completes at once and hands its result to the listeners that match.
using Android.Content;
using Android.Runtime;

namespace Android.Gms.Tasks
{
    public interface IOnSuccessListener : IJavaObject
    {
        void OnSuccess(Java.Lang.Object? result);
    }

    // A task here never fails nor is canceled, so these listeners are never called.
    public interface IOnFailureListener : IJavaObject
    {
    }

    public interface IOnCanceledListener : IJavaObject
    {
    }

    public interface IOnCompleteListener : IJavaObject
    {
        void OnComplete(Task task);
    }

    public class Task : Java.Lang.Object
    {
        internal Task(Java.Lang.Object? result) => Result = result;

        public bool IsSuccessful => true;

        public Java.Lang.Object? Result { get; }

        public Task AddOnSuccessListener(IOnSuccessListener listener)
        {
            listener.OnSuccess(Result);
            return this;
        }

        public Task AddOnFailureListener(IOnFailureListener listener) => this;

        public Task AddOnCanceledListener(IOnCanceledListener listener) => this;

        public Task AddOnCompleteListener(IOnCompleteListener listener)
        {
            listener.OnComplete(this);
            return this;
        }
    }
}

namespace Android.Gms.Common
{
    public static class ConnectionResult
    {
        public const int Success = 0;
    }

    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;

        public bool IsUserResolvableError(int errorCode) => false;

        public string GetErrorString(int errorCode) => errorCode == ConnectionResult.Success ? "SUCCESS" : "UNKNOWN_ERROR_CODE(" + errorCode + ")";
    }
}

namespace Android.Gms.Common.Apis
{
    public static class CommonStatusCodes
    {
        public const int Success = 0;
    }

    public class Statuses : Java.Lang.Object
    {
        public int StatusCode { get; }
    }
}

namespace Android.Gms.Auth.Api.Phone
{
    // Consent is asked for the next SMS; none comes here (no SMS_RETRIEVED broadcast is ever sent).
    public class SmsRetrieverClient : Java.Lang.Object
    {
        public Gms.Tasks.Task StartSmsUserConsent(string? senderPhoneNumber) => new Gms.Tasks.Task(null);
    }

    public static class SmsRetriever
    {
        public static SmsRetrieverClient GetClient(Context context) => new SmsRetrieverClient();
    }
}

namespace Firebase.Messaging
{
    // The device's registration token, made once per install of the host.
    public class FirebaseMessaging : Java.Lang.Object
    {
        readonly string _token = Guid.NewGuid().ToString("N");

        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

        public Android.Gms.Tasks.Task GetToken() => new Android.Gms.Tasks.Task(new Java.Lang.String(_token));
    }
}

namespace Microsoft.AppCenter
{
    // Stand-in for App Center: starting it records which services run; nothing is sent.
    public static class AppCenter
    {
        public static IReadOnlyList<Type> Services { get; private set; } = [];

        public static void Start(string appSecret, params Type[] services) => Services = services;
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
    }
}
