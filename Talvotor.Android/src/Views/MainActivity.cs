/*
 * Runs app startup in one launcher activity and carries push-notification deep links from launch
 * or relaunch intents into in-app navigation. OnCreate sets up the splash screen, window insets,
 * analytics, maps and Firebase, and registers a listener that saves the Firebase token. The
 * incoming Intent is kept in _notifyIntent, replaced by OnNewIntent, read once by
 * HandlePushNotification on resume, and cleared on pause. On Android 13 and later, notification
 * permission is checked each time the activity starts, and the result is passed on to Platform.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using AndroidX.Activity;
using AndroidX.Core.SplashScreen;
using AndroidX.Core.View;
using Com.Yandex.Mapkit;
using Firebase.Messaging;
using Talvotor.Android.Views.Base.Activity;
using Talvotor.Core;
using Talvotor.Core.Extensions;
using Talvotor.Core.Services.DeeplinkNavigation;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.ApplicationModel;
using MvvmCross;

namespace Talvotor.Android.Views;

/// <summary>
/// SingleTop means a notification tap while this activity is on top is delivered through
/// OnNewIntent instead of creating a new instance, so both paths must feed _notifyIntent.
/// </summary>
[Activity(
    Label = "@string/app_name",
    MainLauncher = true,
    LaunchMode = LaunchMode.SingleTop,
    ConfigurationChanges = ConfigChanges.UiMode | ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.Locale)]
public class MainActivity : BaseActivity<MainActivityViewModel>
{
    #region Consts and Fields

    private const string TAG = "MainActivity";

    /// <summary>
    /// Internal so other classes in this assembly can post notifications to the channel created in
    /// CreateNotificationChannel.
    /// </summary>
    internal const string CHANNEL_ID = "talvotor_notification_channel";

    internal const int NOTIFICATION_ID = 1337;

    /// <summary>
    /// Intent extra key for a ready-made deep link; HandlePushNotification checks it before the
    /// type/link pair.
    /// </summary>
    internal const string NOTIFICATION_DEEPLINK_KEY = "notification_deeplink";

    /// <summary>
    /// Pending intent to handle on the next resume; null means there is nothing to handle.
    /// </summary>
    private Intent? _notifyIntent;

    #endregion

    #region Constructors and methods

    public MainActivity() : base(Resource.Layout.MainActivityLayout)
    {
    }

    protected override void OnCreate(Bundle? savedInstanceState)
    {
        // Handle the splash screen transition.
        SplashScreen.InstallSplashScreen(this);
        // Draw edge to edge (status bar and navigation)
        EdgeToEdge.Enable(this);
        // Use dark status bar icons
        WindowCompat.GetInsetsController(Window!, Window!.DecorView).AppearanceLightStatusBars = true;
            
        // The splash screen call above has to come before base.OnCreate for the AndroidX splash
        // API to take effect.
        base.OnCreate(savedInstanceState);

        Platform.Init(this, savedInstanceState);

        global::Android.Util.Log.Debug(TAG, "OnSuccess: " + AppSettings.FirebaseToken);

        AppCenter.Start("YOUR_APPCENTER_APP_SECRET", typeof(Analytics), typeof(Crashes));

        AppSettings.AppReady = false;

        // A notification channel is created only when Google Play Services reports success.
        if (IsPlayServicesAvailable())
        {
            CreateNotificationChannel();
        }

        // One listener object receives the canceled, complete, failure and success callbacks, and
        // only OnSuccess stores anything.
        var listener = new FirebaseInstanceIdResultListener();

        FirebaseMessaging.Instance.GetToken().AddOnCanceledListener(listener);
        FirebaseMessaging.Instance.GetToken().AddOnCompleteListener(listener);
        FirebaseMessaging.Instance.GetToken().AddOnFailureListener(listener);
        FirebaseMessaging.Instance.GetToken().AddOnSuccessListener(listener);

        MapKitFactory.SetApiKey("YOUR_YANDEX_MAPKIT_API_KEY");
        MapKitFactory.Initialize(this);

        // Keeps an intent that was already set and otherwise takes the launch intent, so OnResume
        // after creation can handle a notification that started the app.
        if (_notifyIntent == null)
        {
            _notifyIntent = Intent;
        }
    }

    protected override void OnStart()
    {
        base.OnStart();

        // Runs on every start, so permission is asked again after a denial whenever the activity
        // becomes visible.
        CheckPostNotificationPermission();
    }

    private void CheckPostNotificationPermission()
    {
        // Before API 33 (Tiramisu) posting notifications needs no runtime permission.
        if (Build.VERSION.SdkInt < BuildVersionCodes.Tiramisu)
        {
            return;
        }

        string[] permissions = { "android.permission.POST_NOTIFICATIONS" };

        if (CheckSelfPermission("android.permission.POST_NOTIFICATIONS") != Permission.Granted)
        {
            // Request code 0; the answer comes back through OnRequestPermissionsResult.
            RequestPermissions(permissions, 0);
        }
    }

    #endregion

    #region FirebaseInstanceIdResultListener class

    class FirebaseInstanceIdResultListener : Java.Lang.Object,
        global::Android.Gms.Tasks.IOnSuccessListener,
        global::Android.Gms.Tasks.IOnFailureListener,
        global::Android.Gms.Tasks.IOnCanceledListener,
        global::Android.Gms.Tasks.IOnCompleteListener
    {

        #region Consts and Fields

        private const string TAG = "FirebaseInstanceIdResultListener";

        #endregion

        #region Methods

        public void OnCanceled()
        {
            global::Android.Util.Log.Debug(TAG, "OnCanceled");
        }

        public void OnComplete(global::Android.Gms.Tasks.Task task)
        {
            global::Android.Util.Log.Debug(TAG, "OnComplete: " + task);
        }

        public void OnFailure(Java.Lang.Exception e)
        {
            global::Android.Util.Log.Debug(TAG, "OnFailure " + e);
        }

        public void OnSuccess(Java.Lang.Object result)
        {
            // The result object's string form is taken as the FCM registration token.
            var token = result.ToString();

            AppSettings.FirebaseToken = token;

            global::Android.Util.Log.Debug(TAG, "OnSuccess: " + token);

            // The server is only told about the new token when a non-blank customer token exists;
            // otherwise the token just stays in AppSettings.
            if (!string.IsNullOrWhiteSpace(AppSettings.CustomerToken))
            {
                Mvx.IoCProvider.Resolve<Core.Services.Cabinet.ICabinetVmService>()
                    .UpdateFirebaseToken(new System.Threading.CancellationTokenSource());
            }
        }

        #endregion
    }

    #endregion

    #region System event handlers

    protected override void OnPause()
    {
        // Clearing here means a later resume without a new intent does not replay an old
        // notification; Android calls OnNewIntent after a pause, so a fresh intent still arrives
        // before OnResume.
        _notifyIntent = null;

        base.OnPause();
    }

    protected override void OnResume()
    {
        base.OnResume();

        HandlePushNotification();
    }

    protected override void OnNewIntent(Intent intent)
    {
        _notifyIntent = intent;

        base.OnNewIntent(intent);
    }

    public override void OnRequestPermissionsResult(
        int requestCode,
        string[] permissions,
        [GeneratedEnum] global::Android.Content.PM.Permission[] grantResults)
    {
        // Passes the result to Platform first so its permission requests can finish, then to the
        // base activity.
        Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

        base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
    }

    #endregion

    #region Push notification handlers

    /// <summary>
    /// Reads the pending intent once and always clears it at the end, whatever the extras held.
    /// </summary>
    private void HandlePushNotification()
    {
        if (_notifyIntent == null)
        {
            return;
        }

        string? deeplink = null;

        // Precedence: the notification_deeplink extra wins; otherwise both "type" and "link" must
        // be present. For example, type=internalLink with link=L navigates to L in the app, while
        // type=externalLink with link=L opens L in another app and leaves deeplink null.
        if (_notifyIntent.HasExtra(NOTIFICATION_DEEPLINK_KEY))
        {
            deeplink = _notifyIntent.GetStringExtra(NOTIFICATION_DEEPLINK_KEY);
        }
        else if (_notifyIntent.HasExtra("type") && _notifyIntent.HasExtra("link"))
        {
            if (_notifyIntent.GetStringExtra("type") == "internalLink")
            {
                deeplink = _notifyIntent.GetStringExtra("link");
            }
            else if (_notifyIntent.GetStringExtra("type") == "externalLink")
            {
                var intent = new Intent(Intent.ActionView);
                intent.SetData(global::Android.Net.Uri.Parse(_notifyIntent.GetStringExtra("link")));
                StartActivity(intent);
            }
        }

        if (!string.IsNullOrEmpty(deeplink))
        {
            // CallbackWhenRegistered waits until IDeeplinkNavigationVmService is registered in
            // MvvmCross IoC, which covers a cold start where the container is not ready yet;
            // Task.Run keeps this off the UI thread.
            Task.Run(async () => await Mvx.IoCProvider.CallbackWhenRegistered(
                (IDeeplinkNavigationVmService service) => service.NavigateTo(deeplink)));
        }

        _notifyIntent = null;
    }

    #endregion

    #region Google Services

    /// <summary>
    /// Returns true only when the availability result is Success; any other code is logged, with a
    /// readable message when Google reports the error as user-resolvable.
    /// </summary>
    public bool IsPlayServicesAvailable()
    {
        var resultCode = global::Android.Gms.Common.GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
        if (resultCode != global::Android.Gms.Common.ConnectionResult.Success)
        {
            if (global::Android.Gms.Common.GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
            {
                global::Android.Util.Log.Debug(TAG, "IsPlayServicesAvailable: " + global::Android.Gms.Common.GoogleApiAvailability.Instance.GetErrorString(resultCode));
            }
            else
            {
                global::Android.Util.Log.Debug(TAG, "IsPlayServicesAvailable: This device is not supported");
            }
            return false;
        }
        else
        {
            global::Android.Util.Log.Debug(TAG, "IsPlayServicesAvailable: Google Play Services is available.");
            return true;
        }
    }

    #endregion

    #region Firebase

    private void CreateNotificationChannel()
    {
        if (Build.VERSION.SdkInt < BuildVersionCodes.O)
        {
            // Notification channels are new in API 26 (and not a part of the
            // support library). There is no need to create a notification
            // channel on older versions of Android.
            return;
        }

        // Creating a channel whose ID already exists changes nothing on Android, so calling this
        // on every OnCreate is harmless.
        var channel = new NotificationChannel(CHANNEL_ID, "FCM Notifications", NotificationImportance.Default)
        {
            Description = "Firebase Cloud Messages appear in this channel"
        };

        var notificationManager = (NotificationManager)GetSystemService(NotificationService)!;
        notificationManager.CreateNotificationChannel(channel);
    }

    #endregion
}
