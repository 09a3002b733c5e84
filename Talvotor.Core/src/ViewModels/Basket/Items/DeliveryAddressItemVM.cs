using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Talvotor.Core.ViewModels.Basket.Delivery.Address.Items;

namespace Talvotor.Core.ViewModels.Basket.Items;

/// <summary>
/// Saved delivery address (a courier address or a pickup point) in the delivery lists. Selection,
/// editing and deletion are handed to the owning screen.
/// </summary>
public class DeliveryAddressItemVM : MvxNotifyPropertyChanged
{
    private readonly Func<DeliveryAddressItemVM, Task> _onSelectionChanged;
    private readonly Func<DeliveryAddressItemVM, AddressEntity, Task> _onEdit;
    private readonly Func<DeliveryAddressItemVM, Task> _onDelete;
    private bool _isSelected;
    private bool _canDelivery = true;
    private IMvxCommand _selectCommand;
    private IMvxCommand _editCommand;
    private IMvxCommand _deleteCommand;

    public AddressEntity AddressEntity { get; }
    public bool IsPickup { get; }

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    /// <summary>
    /// True until a courier price lookup finds the address undeliverable; pickup points keep it.
    /// </summary>
    public bool CanDelivery
    {
        get => _canDelivery;
        set => SetProperty(ref _canDelivery, value);
    }

    public IMvxCommand SelectCommand => _selectCommand ??= new MvxAsyncCommand(() => _onSelectionChanged(this));
    public IMvxCommand EditCommand => _editCommand ??= new MvxAsyncCommand(() => _onEdit(this, AddressEntity));
    public IMvxCommand DeleteCommand => _deleteCommand ??= new MvxAsyncCommand(() => _onDelete(this));

    public DeliveryAddressItemVM(
        AddressEntity entity,
        Func<DeliveryAddressItemVM, Task> onSelectionChanged,
        Func<DeliveryAddressItemVM, AddressEntity, Task> onEdit,
        Func<DeliveryAddressItemVM, Task> onDelete,
        bool isSelected,
        bool isPickup)
    {
        AddressEntity = entity;
        _onSelectionChanged = onSelectionChanged;
        _onEdit = onEdit;
        _onDelete = onDelete;
        _isSelected = isSelected;
        IsPickup = isPickup;
    }
}
