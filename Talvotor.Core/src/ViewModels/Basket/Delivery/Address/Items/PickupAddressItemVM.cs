/*
 * Wraps a pickup point as a selectable list row. Its text fields read through to the wrapped item
 * and return null if it is absent, and IsSelected raises change notifications.
 */
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Basket.Delivery.Address.Items;


public class PickupAddressItemVM : MvxNotifyPropertyChanged
{
    public PickupPointItem PickupPointItem { get; }

    private bool _isSelected;

    public string StreetAndBuilding => PickupPointItem?.StreetAndBuilding;
    public string Title => PickupPointItem?.Title;
    public string Schedule => PickupPointItem?.Schedule;

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    public PickupAddressItemVM(PickupPointItem pickupPointItem)
    {
        PickupPointItem = pickupPointItem;
    }
}
