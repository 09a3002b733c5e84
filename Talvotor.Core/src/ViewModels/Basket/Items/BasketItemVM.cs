using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Talvotor.API.Models.Basket;
using Talvotor.Core.Messages.Basket;
using Talvotor.Core.Services.Basket;

namespace Talvotor.Core.ViewModels.Basket.Items;

/// <summary>
/// Basket row: the shown prices follow the transaction preview, quantity changes go to the basket
/// service, and removal is announced to the basket screen, which deletes the item.
/// </summary>
public class BasketItemVM : MvxNotifyPropertyChanged
{
    private decimal _price;
    private decimal? _oldPrice;
    private IMvxCommand _increaseCommand;
    private IMvxCommand _decreaseCommand;
    private IMvxCommand _deleteCommand;

    private IBasketVmService BasketVmService => Mvx.IoCProvider.Resolve<IBasketVmService>();
    private IMvxMessenger Messenger => Mvx.IoCProvider.Resolve<IMvxMessenger>();

    public BasketItem BasketItem { get; }

    public decimal Price
    {
        get => _price;
        set => SetProperty(ref _price, value);
    }

    public decimal? OldPrice
    {
        get => _oldPrice;
        set => SetProperty(ref _oldPrice, value);
    }

    public float Quantity => BasketItem.Quantity;

    public IMvxCommand IncreaseCommand => _increaseCommand ??= new MvxAsyncCommand(() => ChangeQuantity(Quantity + 1));

    /// <summary>
    /// Going below one removes the item.
    /// </summary>
    public IMvxCommand DecreaseCommand => _decreaseCommand ??= new MvxAsyncCommand(() => ChangeQuantity(Quantity - 1));

    public IMvxCommand DeleteCommand => _deleteCommand ??= new MvxCommand(OnDelete);

    public BasketItemVM(BasketItem model)
    {
        BasketItem = model;
        _price = model.OrderPrice;
        _oldPrice = model.OrderOldPrice;
    }

    /// <summary>
    /// The new quantity is shown at once, so quick taps add up; the service cancels the older
    /// request of the same item. A failed change (zero back) restores the quantity shown before.
    /// </summary>
    private async Task ChangeQuantity(float quantity)
    {
        if (quantity < 1)
        {
            OnDelete();
            return;
        }

        var previous = BasketItem.Quantity;
        SetQuantity(quantity);
        try
        {
            var response = await BasketVmService.ChangeQuantityTo(BasketItem.Id, quantity);
            if (response?.Quantity > 0)
            {
                SetQuantity(response.Quantity);
                Messenger.Publish(new ProductQuantityChangedMessage(this));
            }
            else
            {
                SetQuantity(previous);
            }
        }
        catch (OperationCanceledException)
        {
            // A newer change of the same item replaced this one.
        }
    }

    private void SetQuantity(float quantity)
    {
        BasketItem.Quantity = quantity;
        RaisePropertyChanged(nameof(Quantity));
    }

    private void OnDelete()
    {
        Messenger.Publish(new ItemDeletedMessage(this) { Id = BasketItem.Id });
    }
}
