/*
 * Modal delivery screen with two tabs, pickup and courier, held in a bindable pager. Both pages
 * get this fragment's binding context, so they bind to the same DeliveryViewModel. The pager index
 * is bound both ways to CurrentPage, and selecting a tab sets IsPickupTabSelected. The toolbar
 * menu has a city item whose action view runs ChangeCityCommand and shows CityString.
 */
using System;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using Google.Android.Material.Tabs;
using Talvotor.Android.Controls.BindableViewPager;
using Talvotor.Android.Listeners;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Android.Views.Delivery.Base.Pages;
using Talvotor.Core;
using Talvotor.Core.ViewModels.Basket.Delivery;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;

namespace Talvotor.Android.Views.Delivery;

public class DeliveryFragment : BaseModalFragment<DeliveryViewModel>
{
    /// <summary>
    /// These positions must match the switch arms below and the order of ItemsSource.
    /// </summary>
    private const int PickupTabPosition = 0;
    private const int CourierTabPosition = 1;
    
    public DeliveryFragment() : base(Resource.Layout.fragment_delivery, Resource.Menu.menu_delivery) { }
    
    /// <summary>
    /// Assigned in InitializeFragmentPager; OnViewCreated binds it afterwards, so that call must
    /// come first.
    /// </summary>
    private BindableFragmentPager? _deliveryFragmentPager;

    public override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        InitializeFragmentPager();

        using var fluentBindingDescriptionSet = this.CreateBindingSet<DeliveryFragment, DeliveryViewModel>();
        
        fluentBindingDescriptionSet
            .Bind(_deliveryFragmentPager)
            .For(p => p.CurrentPageIndex)
            .To(vm => vm.CurrentPage);
    }

    private void InitializeFragmentPager()
    {
        var deliveryTabLayout = this.View!.FindViewById<TabLayout>(Resource.Id.DeliveryTabLayout)!;
        _deliveryFragmentPager = this.View!.FindViewById<BindableFragmentPager>(Resource.Id.DeliveryFragmentPager)!;
        var adapter = new BindablePagerAdapter(RequireContext(), BindingContext, ChildFragmentManager);

        // The tab titles come from this switch; any position other than 0 or 1 throws.
        adapter.TitleForPosition += position => position switch
        {
            PickupTabPosition => "Самовывоз",
            CourierTabPosition => "Курьером",
            _ => throw new ArgumentOutOfRangeException(nameof(position)),
        };
        
        // Each page gets this fragment's BindingContext, so both pages work on the same view model
        // instance.
        adapter.FragmentCreator += (position, viewModel) => position switch
        {
            PickupTabPosition => new DeliveryPickupFragment { BindingContext = BindingContext },
            CourierTabPosition => new DeliveryCourierFragment { BindingContext = BindingContext },
            _ => throw new ArgumentOutOfRangeException(nameof(position)),
        };
        
        _deliveryFragmentPager.Adapter = adapter;
        // Builds the tabs from the adapter's titles and keeps tab and page selection in step.
        deliveryTabLayout.SetupWithViewPager(_deliveryFragmentPager);
        
        // The flag is true only when the tab at position 0 is selected; any other tab sets it
        // false.
        deliveryTabLayout.TabSelected += (sender, args) =>
        {
            ViewModel.IsPickupTabSelected = deliveryTabLayout.SelectedTabPosition == PickupTabPosition;
        };
        
        // Two entries, one per page, both the same view model; the number of entries gives the
        // number of pages.
        _deliveryFragmentPager.ItemsSource = new[] { ViewModel, ViewModel };
    }
    
    protected override void CreateOptionsMenu()
    {
        base.CreateOptionsMenu();
        
        // The menu item's action view is used in place of a plain item click.
        var changeCityMenuItem = ToolbarMenu!.FindItem(Resource.Id.deliveryCityMenu);

        changeCityMenuItem!.ActionView!.SetOnClickListener(new ViewOnClickListener(() =>
        {
            ViewModel.ChangeCityCommand.Execute();
        }));

        var tvSelectedCityTitle = changeCityMenuItem.ActionView!.FindViewById<TextView>(Resource.Id.tvSelectedCityTitle)!;

        // A separate set for the menu binding; disposing it at the end of the method applies it.
        using var fluentBindingDescriptionSet = this.CreateBindingSet<DeliveryFragment, DeliveryViewModel>();
        
        fluentBindingDescriptionSet
            .Bind(tvSelectedCityTitle)
            .For(v => v.Text)
            .To(vm => vm.CityString);
    }
}
