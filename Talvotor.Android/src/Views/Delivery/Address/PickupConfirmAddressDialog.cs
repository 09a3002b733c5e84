/*
 * A bottom sheet that shows a pickup point's address, available day and available time, with a
 * button that confirms the choice and closes the sheet. The factory method builds the dialog and
 * forces its creation, so the text views exist before the three-argument Show fills them. The
 * dismiss callback runs on every call to Dismiss, including the one made after confirming.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Google.Android.Material.BottomSheet;
using Talvotor.Core.Localization.Basket;
using System;

namespace Talvotor.Android.Views.Delivery.Address
{
    public class PickupConfirmAddressDialog : BottomSheetDialog
    {
        private TextView _addressTextView;
        private TextView _dayAvailableTextView;
        private TextView _timeAvailableTextView;

        private Action _onConfirm;
        private Action _onDismiss;

        public static PickupConfirmAddressDialog Create(
            Context context,
            Action onConfirm = null,
            Action onDismiss = null)
        {
            // The callbacks are set before Create so they are in place when OnCreate wires the
            // button.
            var dialog = new PickupConfirmAddressDialog(context)
            {
                _onConfirm = onConfirm,
                _onDismiss = onDismiss
            };
            // Calling Create runs OnCreate immediately, so the text view fields are non-null
            // before the first Show.
            dialog.Create();
            return dialog;
        }

        protected PickupConfirmAddressDialog(Context context) : base(context, Resource.Style.BottomSheetSupportableWithoutDimension)
        {

        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The content view is set first, so the lookups below find the layout's views.
            SetContentView(Resource.Layout.vmiddle_modal_bottom_sheet_pickup_points_address_confirm);

            base.OnCreate(savedInstanceState);
            _addressTextView = FindViewById<TextView>(Resource.Id.menuButtonLabel);
            _dayAvailableTextView = FindViewById<TextView>(Resource.Id.dayAvailableTextView);
            _timeAvailableTextView = FindViewById<TextView>(Resource.Id.timeAvailableTextView);
            var chooseAddressBtn = FindViewById<Button>(Resource.Id.confirmAddressBtn);

            chooseAddressBtn.Text = BasketResources.ChooseThisPickup;
            // Confirming runs onConfirm and then Dismiss, so both callbacks fire, in that order.
            chooseAddressBtn.Click += (_, __) =>
            {
                _onConfirm?.Invoke();
                Dismiss();
            };
        }

        /// <summary>
        /// The texts are filled before showing, so the sheet never appears with stale values.
        /// </summary>
        public void Show(string address, string dayAvailable, string timeAvailable)
        {
            _addressTextView.Text = address;
            _dayAvailableTextView.Text = dayAvailable;
            _timeAvailableTextView.Text = timeAvailable;

            Show();
        }

        /// <summary>
        /// Each call to Dismiss runs onDismiss before the dialog closes.
        /// </summary>
        public override void Dismiss()
        {
            _onDismiss?.Invoke();
            base.Dismiss();
        }
    }

}
