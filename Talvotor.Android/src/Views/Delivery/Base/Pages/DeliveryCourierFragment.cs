/*
 * Courier page of the delivery screen. It binds the price text, the courier address list and the
 * enabled state of the payment button to the view model. It then installs an adapter that adds a
 * footer layout after the courier items and has no header.
 */
using Talvotor.Android.Adapters;
using Talvotor.Android.Views.Delivery.Base.Pages.Abstract;
using Talvotor.Core.Localization.Basket;
using Talvotor.Core.ViewModels.Basket.Delivery;
using MvvmCross.Binding.BindingContext;

namespace Talvotor.Android.Views.Delivery.Base.Pages;

public class DeliveryCourierFragment : DeliveryBaseAddressSelectionFragment<DeliveryViewModel>
{
    protected override string DeliveryTypeText => BasketResources.PriceOfCourierDelivery;

    protected override void BindControls(MvxFluentBindingDescriptionSet<DeliveryBaseAddressSelectionFragment<DeliveryViewModel>, DeliveryViewModel> fluentBindingDescriptionSet)
    {
        base.BindControls(fluentBindingDescriptionSet);
        // The price is bound here; the pickup page writes fixed text instead.
        fluentBindingDescriptionSet.Bind(DeliveryPriceTextView).To(vm => vm.DeliveryPrice);
        fluentBindingDescriptionSet.Bind(DeliveryAddressRecyclerView).For(v => v.ItemsSource).To(vm => vm.CourierItems);
        fluentBindingDescriptionSet.Bind(ToPaymentButton)
            .For(v => v.Enabled)
            .To(vm => vm.AllowPaymentButtonCourier);

        // A headerLayout of -1 gives no header, so the footer controls come after the addresses.
        DeliveryAddressRecyclerView.Adapter = new HeaderFooterRecyclerAdapter(
            BindingContext, 
            headerLayout: -1, footerLayout: Resource.Layout.fragment_delivery_base_add_and_select_address_footer_controls);
    }
}
