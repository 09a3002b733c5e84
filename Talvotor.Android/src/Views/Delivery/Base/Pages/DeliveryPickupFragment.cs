/*
 * Pickup page of the delivery screen. It shows fixed "free" price text, binds the pickup point
 * list and the payment button's enabled state, and installs an adapter with a header and no
 * footer.
 */
using Talvotor.Android.Adapters;
using Talvotor.Android.Views.Delivery.Base.Pages.Abstract;
using Talvotor.Core.Localization.Basket;
using Talvotor.Core.ViewModels.Basket.Delivery;
using MvvmCross.Binding.BindingContext;

namespace Talvotor.Android.Views.Delivery.Base.Pages;

public class DeliveryPickupFragment : DeliveryBaseAddressSelectionFragment<DeliveryViewModel>
{
    protected override string DeliveryTypeText => BasketResources.GetFromPickupPoint;

    protected override void BindControls(MvxFluentBindingDescriptionSet<DeliveryBaseAddressSelectionFragment<DeliveryViewModel>, DeliveryViewModel> fluentBindingDescriptionSet)
    {
        base.BindControls(fluentBindingDescriptionSet);
        // Written once rather than bound, so it does not follow DeliveryPrice.
        DeliveryPriceTextView.Text = BasketResources.Free;
        fluentBindingDescriptionSet.Bind(DeliveryAddressRecyclerView).For(v => v.ItemsSource).To(vm => vm.PickupItems);
        // Enabled follows AllowPaymentButtonPickup, which is separate from the courier page's
        // flag.
        fluentBindingDescriptionSet.Bind(ToPaymentButton)
            .For(v => v.Enabled)
            .To(vm => vm.AllowPaymentButtonPickup);
        
        // The pickup controls head the list.
        DeliveryAddressRecyclerView.Adapter = new HeaderFooterRecyclerAdapter(
            BindingContext, 
            headerLayout: Resource.Layout.fragment_delivery_base_add_and_select_address_header_controls, footerLayout: -1);
    }
}
