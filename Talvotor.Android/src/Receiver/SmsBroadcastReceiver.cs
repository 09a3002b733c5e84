/*
 * Handles the Play services SMS-retrieved broadcast: when its status reports success, it takes the
 * consent intent carried in the broadcast and passes it to the callback given at construction. Any
 * other status, including a missing one, and a missing consent intent, end the handling without
 * calling back.
 */
using Android.Content;
using Android.Gms.Common.Apis;

namespace Talvotor.Android.Receiver;

public class SmsBroadcastReceiver(Action<Intent> onSmsReceive) : BroadcastReceiver
{
    private Action<Intent> _onSmsReceive = onSmsReceive;

    public const int SmsConsentRequest = 111;
    public const string SmsPhoneAlias = "Talvotor";

    public override void OnReceive(Context context, Intent intent)
    {
        if ("com.google.android.gms.auth.api.phone.SMS_RETRIEVED" == intent?.Action)
        {
            var extras = (Statuses)AndroidX.Core.Content.IntentCompat
                .GetParcelableExtra(intent, "com.google.android.gms.auth.api.phone.EXTRA_STATUS",
                    Java.Lang.Class.FromType(typeof(Statuses)));

            var statusCode = extras?.StatusCode;


            if (statusCode != CommonStatusCodes.Success)
                return;

            var smsIntent = (Intent)AndroidX.Core.Content.IntentCompat.GetParcelableExtra(intent,
                "com.google.android.gms.auth.api.phone.EXTRA_CONSENT_INTENT",
                Java.Lang.Class.FromType(typeof(Intent)));

            // An ActivityNotFoundException thrown by the callback is ignored here; any other
            // exception still propagates.
            try
            {
                if (smsIntent is not null)
                {
                    _onSmsReceive?.Invoke(smsIntent);
                }
            }
            catch (ActivityNotFoundException)
            {
            }
        }
    }
}
