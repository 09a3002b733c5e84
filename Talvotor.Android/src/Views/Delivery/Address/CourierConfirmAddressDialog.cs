/*
 * Shows an address in a bottom sheet and lets the user confirm delivery to it. Create builds the
 * dialog and runs its setup at once, so the address view exists before Show(address) writes the
 * text. Confirming runs the confirm callback and then dismisses, and the dismiss override runs the
 * dismiss callback.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Widget;
using Google.Android.Material.BottomSheet;
using Talvotor.Core.Localization.Basket;

namespace Talvotor.Android.Views.Delivery.Address;

public class CourierConfirmAddressDialog : BottomSheetDialog
{
    private TextView? _addressTextView;

    private Action? _onConfirm;
    private Action? _onDismiss;

    public static CourierConfirmAddressDialog Create(Context context, Action? onConfirm = null, Action? onDismiss = null)
    {
        var dialog = new CourierConfirmAddressDialog(context)
        {
            _onConfirm = onConfirm,
            _onDismiss = onDismiss
        };
        
        // Runs OnCreate now rather than on first Show, so _addressTextView is assigned before
        // Show(string) dereferences it.
        dialog.Create();
        
        return dialog;
    }
    
    private CourierConfirmAddressDialog(Context context) : base(context, Resource.Style.BottomSheetDialogTheme_Custom) { }

    protected override void OnCreate(Bundle? savedInstanceState)
    {
        SetContentView(Resource.Layout.activity_courier_confirm_address);
        base.OnCreate(savedInstanceState);
        
        _addressTextView = FindViewById<TextView>(Resource.Id.AddressTextView);
        var toOrderButton = FindViewById<Button>(Resource.Id.ConfirmButton);
        toOrderButton!.Text = BasketResources.DeliverHere;
        // Confirm runs _onConfirm first, then Dismiss runs _onDismiss, so both callbacks fire in
        // that order on confirm.
        toOrderButton.Click += (_, _) =>
        {
            _onConfirm?.Invoke();
            Dismiss();
        };
    }

    /// <summary>
    /// Relies on Create having run OnCreate; on a dialog built some other way the text view would
    /// be null here.
    /// </summary>
    public void Show(string address)
    {
        _addressTextView!.Text = address;
        Show();
    }

    /// <summary>
    /// Calls _onDismiss before the base dismissal, so the callback runs while the dialog is still
    /// showing.
    /// </summary>
    public override void Dismiss()
    {
        _onDismiss?.Invoke();
        base.Dismiss();
    }
}
