/*
 * Pickup-point list screen that reuses the base's bound pickup layout and, once the view exists,
 * adds a vertical divider between the rows of the address list.
 */
using AndroidX.RecyclerView.Widget;
using Talvotor.Core.ViewModels.Basket.Delivery;
namespace Talvotor.Android.Views.Delivery.Address
{
    /// <summary>
    /// List variant of the pickup-point screen; it adds no bindings of its own.
    /// </summary>
    public class PickupPointsListFragment : PickUpBaseAddressSelectionFragment<SelectPickupAddressViewModel>
    {
        protected override string DeliveryTypeText => string.Empty;

        public override void OnViewCreated(global::Android.Views.View view, global::Android.OS.Bundle savedInstanceState)
        {
            // Runs the base binding setup before the list is looked up and decorated.
            base.OnViewCreated(view, savedInstanceState);

            var addressRecyclerView = view.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.deliveryAddressRecyclerView);
            // Vertical orientation draws a divider below each row.
            var itemDecor = new DividerItemDecoration(RequireContext(), DividerItemDecoration.Vertical);
            addressRecyclerView.AddItemDecoration(itemDecor);
        }
    }
}
