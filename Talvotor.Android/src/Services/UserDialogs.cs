/*
 * Shows Android alert dialogs on the current top activity for IUserDialogs and opens the app's
 * store page. Each dialog is built on the UI thread by CreateAlertDialog, handed back through a
 * task, then shown by a second UI-thread call. Confirm and the two-button dialogs return a task
 * that completes when a button is pressed or the dialog is dismissed. Alert, Error and Confirm use
 * the title last set by AddTitle, which stays for later calls.
 */
using Android.Content;
using AndroidX.AppCompat.App;
using MvvmCross;
using MvvmCross.Platforms.Android;
using Talvotor.Core.Services.UserDialogs;

namespace Talvotor.Android.Services;

public class UserDialogs : IUserDialogs
{
    /// <summary>
    /// Null until AddTitle runs; a null or empty title is left off the dialog rather than shown
    /// blank.
    /// </summary>
    private string AlertTitle;

    /// <summary>
    /// Looked up through MvvmCross on every access, so each dialog targets whichever activity is on
    /// top at that moment; callers give up when it is not an AppCompatActivity.
    /// </summary>
    private global::Android.App.Activity TopActivity => Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

    public void AddTitle(string localizedTitle)
    {
        AlertTitle = localizedTitle;
    }

    private static Task<AlertDialog?> CreateAlertDialog(AppCompatActivity activity,
        string title,
        string message,
        string okTitle = "OK",
        string cancelTitle = null,
        EventHandler<DialogClickEventArgs>? ok = null,
        EventHandler<DialogClickEventArgs>? cancel = null)
    {
        // Building happens on the UI thread while the caller awaits this task; the dialog is only
        // created here, and the caller shows it.
        var tcs = new TaskCompletionSource<AlertDialog?>();
        activity.RunOnUiThread(() =>
        {
            try
            {
                AlertDialog.Builder builder;
                builder = new AlertDialog.Builder(activity, Resource.Style.AlertDialogTheme);
                if (!string.IsNullOrEmpty(title))
                    builder.SetTitle(title);
                if (!string.IsNullOrEmpty(message))
                    builder.SetMessage(message);
               

                // With a cancel title the dialog gets positive and negative buttons; without one,
                // only a neutral button carrying the OK title.
                if (!string.IsNullOrEmpty(cancelTitle))
                {
                    builder.SetPositiveButton(okTitle, ok);
                    builder.SetNegativeButton(cancelTitle, cancel);
                }
                else
                {
                    builder.SetNeutralButton(okTitle, ok);
                }

                var alert = builder.Create();
                tcs.TrySetResult(alert!);
            }
            catch
            {
                // Any failure while building yields null, which callers treat as no dialog:
                // nothing is shown, or false is returned.
                tcs.TrySetResult(null);
            }
        });

        return tcs.Task;
    }

    public async Task Alert(string message)
    {
        var top = TopActivity as AppCompatActivity;

        if (top is null)
            return;

        var td = await CreateAlertDialog(top, AlertTitle, message);

        if (td is not null)
            top.RunOnUiThread(td.Show);
    }

    public Task<bool> TwoButtons(string title, string positiveButtonTitle, string negativeButtonTitle,
        Action positiveButtonAction = null, Action negativeButtonAction = null, PositiveButtonLocation
            positiveButtonLocation = PositiveButtonLocation.Right) =>
        TwoButtons(title, null, positiveButtonTitle, negativeButtonTitle, positiveButtonAction, negativeButtonAction,
            positiveButtonLocation);

    public Task<bool> TwoButtons(string title, string message, string positiveButtonTitle, string negativeButtonTitle,
        Action positiveButtonAction = null, Action negativeButtonAction = null, PositiveButtonLocation
            positiveButtonLocation = PositiveButtonLocation.Right)
    {
        // Left or Undefined puts the positive title and action on the left button, which goes to
        // the negative slot and reports true; Right swaps them. For example, with Right the
        // positive action goes to the right button, whose handler sets !false, that is true.
        return positiveButtonLocation == PositiveButtonLocation.Left ||
               positiveButtonLocation == PositiveButtonLocation.Undefined
            ? ShowTwoButtonsDialog(title, message, true, positiveButtonTitle, negativeButtonTitle, positiveButtonAction,
                negativeButtonAction)
            : ShowTwoButtonsDialog(title, message, false, negativeButtonTitle, positiveButtonTitle,
                negativeButtonAction, positiveButtonAction);
    }

    public void OpenAppMarketPage()
    {
        RequestReview();
    }

    public void RequestReview()
    {
        Context context = global::Android.App.Application.Context;
        // The market scheme needs a store app; when none handles it, a web address for the same
        // store page is opened instead, and a failure there is not caught.
        global::Android.Net.Uri uri = global::Android.Net.Uri.Parse("market://details?id=" + context.PackageName);
        Intent intent = new Intent(Intent.ActionView, uri);
        intent.AddFlags(ActivityFlags.NewDocument);
        intent.AddFlags(ActivityFlags.NoHistory);
        intent.AddFlags(ActivityFlags.MultipleTask);
        // The application context is not an activity, so NewTask is needed to start an activity
        // from it.
        intent.AddFlags(ActivityFlags.NewTask);
        try
        {
            context.StartActivity(intent);
        }
        catch (ActivityNotFoundException)
        {
            Intent marketIntent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("http://play.google.com/store/apps/details?id=" + context.PackageName));
            marketIntent.AddFlags(ActivityFlags.NewTask);
            context.StartActivity(marketIntent);
        }
    }

    public async Task<bool> Confirm(string message, string buttonTitle, bool autoHide)
    {
        var top = TopActivity as AppCompatActivity;

        if (top is null)
            return false;

        var tcs = new TaskCompletionSource<bool>();

        // No cancel title is passed, so the single button is the neutral one and its handler is
        // the only path to true.
        var td = await CreateAlertDialog(top, AlertTitle, message, buttonTitle, ok: (sender, ev) => tcs.TrySetResult(true));

        // Only the OK handler answers true. Dismissing the dialog another way answers false, as
        // does a dialog that failed to build. The OK handler runs before the dismissal.
        if (td is null)
            return false;

        td.DismissEvent += (sender, ev) => tcs.TrySetResult(false);
        top.RunOnUiThread(td.Show);

        return await tcs.Task;
    }

    public async Task Error(string message)
    {
        var top = TopActivity as AppCompatActivity;

        if (top is null)
            return;

        var td = await CreateAlertDialog(top, AlertTitle, message);

        if (td is not null)
            top.RunOnUiThread(td.Show);
    }

    private async Task<bool> ShowTwoButtonsDialog(string title, string message, bool isLeftPositive,
        string leftButtonTitle = null, string rightButtonTitle = null, Action leftButtonAction = null,
        Action rightButtonAction = null)
    {
        var top = TopActivity as AppCompatActivity;

        if (top is null)
            return false;

        var tcs = new TaskCompletionSource<bool>();

        // The right title goes to the positive slot and the left to the negative slot; each
        // handler runs its action, then reports whether its side is the positive one: with
        // isLeftPositive true, right gives false and left gives true.
        var td = await CreateAlertDialog(top, title, message, rightButtonTitle, leftButtonTitle, ok: (sender, ev) =>
        {
            rightButtonAction?.Invoke();
            tcs.TrySetResult(!isLeftPositive);
        }, cancel: (sender, ev) =>
        {
            leftButtonAction?.Invoke();
            tcs.TrySetResult(isLeftPositive);
        });

        // Any other dismissal, or a null dialog, answers false: no positive choice was made. A
        // button's handler runs before the dismissal.
        if (td is null)
            return false;

        td.DismissEvent += (sender, ev) => tcs.TrySetResult(false);
        top.RunOnUiThread(td.Show);

        return await tcs.Task;
    }
    
}
