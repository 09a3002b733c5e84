/*
 * Fills in the confirmation code from an incoming SMS. A receiver for the Play services
 * SMS_RETRIEVED broadcast, limited to senders holding its SEND permission, passes each consent
 * intent to an activity-result launcher. When the user accepts, the message is reduced to its
 * digits, written to the code field, and NextCommand runs if allowed. The launcher is created
 * before the receiver because the receiver's callback uses it. The receiver is registered in
 * OnViewCreated and unregistered in OnDestroyView.
 */
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;
using AndroidX.Core.Content;
using Google.Android.Material.TextField;
using Java.Lang;
using Talvotor.Android.Callbacks;
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Receiver;
using Talvotor.Android.Views.Base;
using Talvotor.Core.ViewModels.Cabinet.Enter;
using Talvotor.Core.Localization.Cabinet;
using Talvotor.Core.Localization;
using Application = Android.App.Application;

namespace Talvotor.Android.Views.Cabinet.Enter;

public class CodeEnterFragment : NextFragment<CodeEnterViewModel>
{
    private ActivityResultLauncher _launcher = null!;
    private TextInputEditText _confirmCodeInput = null!;
    private SmsBroadcastReceiver _broadcastReceiver = null!;

    public CodeEnterFragment() : base(Resource.Layout.fragment_code_enter)
    {
    }

    public override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        _confirmCodeInput = view.FindViewById<TextInputEditText>(Resource.Id.phone_confirm_code_input)!;

        _launcher = RegisterForActivityResult(new ActivityResultContracts.StartActivityForResult(),
            new ActivityResultCallback<ActivityResult>(result =>
            {
                // -1 is Activity.RESULT_OK; a denied consent or a missing result leaves the field
                // unchanged.
                if (result?.ResultCode == -1)
                {
                    var intent = result.Data;
                    if (intent != null)
                    {
                        var smsMessage = intent.GetStringExtra("com.google.android.gms.auth.api.phone.EXTRA_SMS_MESSAGE");
                        var code = ParseSmsCode(smsMessage);
                        _confirmCodeInput.Text = code;

                        // Submits automatically only when at least one digit was found and the
                        // view model allows it.
                        if (code.Length > 0 && ViewModel.NextEnabled)
                        {
                            ViewModel.NextCommand.Execute();
                        }
                    }
                }
            }));

        var intentFilter = new IntentFilter("com.google.android.gms.auth.api.phone.SMS_RETRIEVED");
        _broadcastReceiver = new SmsBroadcastReceiver(intent => _launcher.Launch(intent));
        ContextCompat.RegisterReceiver(
            Activity,
            _broadcastReceiver,
            intentFilter,
            "com.google.android.gms.auth.api.phone.permission.SEND",
            null,
            ContextCompat.ReceiverExported);
    }

    /// <summary>
    /// Keeps every digit of the message in order and drops everything else, so "Code 1234, valid 5
    /// min" gives "12345"; null or empty text gives an empty string.
    /// </summary>
    private string ParseSmsCode(string smsText)
    {
        if (string.IsNullOrEmpty(smsText))
            return "";
        var code = smsText.Where(char.IsDigit);

        return string.Join("", code);
    }

    public override void OnDestroyView()
    {
        base.OnDestroyView();
        Activity?.UnregisterReceiver(_broadcastReceiver);
    }
}
