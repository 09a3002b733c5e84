/*
 * Shared base for the pickup-address selection fragments. It inflates the pickup-address layout
 * with MvvmCross binding support, then opens a binding set typed to the subclass's view model and
 * hands it to BindControls. Subclasses override BindControls to add their bindings.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Basket.Delivery;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace Talvotor.Android.Views.Delivery.Address;

public abstract class PickUpBaseAddressSelectionFragment<TViewModel> : MvxFragment where TViewModel : SelectPickupAddressViewModel
{
    protected TextView DeliveryTypeTextView;
    protected TextView DeliveryPriceTextView;
    protected MvxRecyclerView DeliveryAddressRecyclerView;

    protected ViewGroup AddAddressContainer;

    /// <summary>
    /// Each subclass supplies its own delivery type text.
    /// </summary>
    protected abstract string DeliveryTypeText { get; }


    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        return this.BindingInflate(Resource.Layout.fragment_modal_select_pickup_address, container, false);
    }

    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        // The set is disposed at the end of this method, which applies the bindings added in
        // BindControls.
        using var set = this.CreateBindingSet<PickUpBaseAddressSelectionFragment<TViewModel>, TViewModel>();

        BindControls(set);
    }

    /// <summary>
    /// The default adds nothing. Overrides add bindings to the set they receive and do not dispose
    /// it, because OnViewCreated owns it.
    /// </summary>
    protected virtual void BindControls(MvxFluentBindingDescriptionSet<PickUpBaseAddressSelectionFragment<TViewModel>, TViewModel> set)
    {
    }
}
