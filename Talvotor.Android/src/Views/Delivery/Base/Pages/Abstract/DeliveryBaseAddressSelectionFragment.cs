/*
 * Base fragment for the delivery address pages. It inflates a shared layout through MvvmCross
 * binding, looks up the shared controls and writes the delivery-type caption that the subclass
 * supplies. It then opens a fluent binding set and passes it to BindControls so each subclass adds
 * its own bindings. Disposing the set at the end of OnViewCreated applies those bindings, so a
 * subclass must add every binding inside BindControls.
 */
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using LayoutInflater = Android.Views.LayoutInflater;

namespace Talvotor.Android.Views.Delivery.Base.Pages.Abstract;

/// <summary>
/// TViewModel is limited to DeliveryViewModel or a subtype, so the bindings in subclasses can reach
/// its members.
/// </summary>
public abstract class DeliveryBaseAddressSelectionFragment<TViewModel> : MvxFragment 
    where TViewModel : Core.ViewModels.Basket.Delivery.DeliveryViewModel
{
    protected TextView? DeliveryTypeTextView;
    protected TextView? DeliveryPriceTextView;
    protected MvxRecyclerView? DeliveryAddressRecyclerView;
    protected AppCompatButton? AddAddressContainer;
    protected AppCompatButton? ToPaymentButton;
    
    /// <summary>
    /// Supplied by each subclass and written to DeliveryTypeTextView once, in OnViewCreated.
    /// </summary>
    protected abstract string DeliveryTypeText { get; }
    
    public override View OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
    {
        return this.BindingInflate(Resource.Layout.fragment_delivery_base_add_and_select_address, container, false);
    }

    public override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        DeliveryTypeTextView = view.FindViewById<TextView>(Resource.Id.DeliveryTypeTextView);
        DeliveryPriceTextView = view.FindViewById<TextView>(Resource.Id.DeliveryPriceTextView);
        DeliveryAddressRecyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.DeliveryAddressRecyclerView);
        // The field is filled from the ChangeAddressButton id.
        AddAddressContainer = view.FindViewById<AppCompatButton>(Resource.Id.ChangeAddressButton);
        ToPaymentButton = view.FindViewById<AppCompatButton>(Resource.Id.ToPaymentButton);
        
        DeliveryTypeTextView!.Text = DeliveryTypeText;
        
        // The using declaration disposes the set when the method returns, which applies whatever
        // BindControls added.
        using var fluentBindingDescriptionSet = this.CreateBindingSet<DeliveryBaseAddressSelectionFragment<TViewModel>, TViewModel>();
        BindControls(fluentBindingDescriptionSet);
    }

    /// <summary>
    /// Empty by default; when this runs, the control fields have already been looked up.
    /// </summary>
    protected virtual void BindControls(MvxFluentBindingDescriptionSet<DeliveryBaseAddressSelectionFragment<TViewModel>, TViewModel> fluentBindingDescriptionSet)
    {
    }
}
