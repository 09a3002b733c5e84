/*
 * Confirms a placed order and resets the basket state. Construction assigns a new
 * AppSettings.OrderId and publishes OrderCreatedMessage. Initialize then clears the basket and
 * notifies listeners, and Prepare picks the texts for offline or online payment. DoneCommand
 * returns the navigation stack to its root.
 */
using Talvotor.Core.Localization.Basket;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Model.Navigation.Hints;
using Talvotor.Core.ViewModels.Base;

using Talvotor.API.Services.Basket;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Talvotor.Core.Messages.Basket;
using Talvotor.API.Model.Analytics;

namespace Talvotor.Core.ViewModels.Basket;

public class BasketThankYouViewModel : BaseViewModel<OrderThankBundle>
{
    private bool _isOfflinePayment = true;

    private IMvxCommand _doneCommand;

    protected IBasketService BasketService { get; private set; }

    public BasketThankYouViewModel()
    {
        BasketService = Mvx.IoCProvider.Resolve<IBasketService>();
        
        // Replaced with a fresh Guid on each construction, so the next order gets a new
        // identifier.
        AppSettings.OrderId = Guid.NewGuid();

        Messenger.Publish(new OrderCreatedMessage(this));
    }

    public override Task Initialize()
    {
        return LoadData();
    }

    private async Task LoadData()
    {
        // Clearing the basket runs on a thread-pool thread. After it,
        // ProductQuantityChangedMessage is published, 128 ms pass, and AppSettings.DeviceToken is
        // replaced with a new Guid.
        await Task.Run(() =>
        {
            return BasketService.DeleteAllItems();
        }).ContinueWith(async t => 
        {
            Messenger.Publish(new ProductQuantityChangedMessage(this));
            await Task.Delay(128);
            AppSettings.DeviceToken = Guid.NewGuid();
        });
    }

    public IMvxCommand DoneCommand => _doneCommand ?? (_doneCommand = new MvxAsyncCommand(OnDoneExecute));

    private string _orderProcessText;
    public string OrderProcessText
    {
        get => _orderProcessText;
        set => SetProperty(ref _orderProcessText, value);
    }

    public bool IsOfflinePayment
    {
        get => _isOfflinePayment;
        set => SetProperty(ref _isOfflinePayment, value);
    }

    private string _description;
    public string Description
    {
        get => _description;
        set => SetProperty(ref _description, value);
    }

    private async Task OnDoneExecute()
    {
        // Pops back to the root while leaving the other tabs open.
        await NavigationService.ChangePresentation(new PopToRootPresentationHint(this, false)
        {
            CloseAllTabs = false,
        });
    }

    public override void Prepare(OrderThankBundle bundle)
    {
        // A null bundle yields false, which overrides the field's initial true. A null order
        // number is formatted as an empty string.
        IsOfflinePayment = bundle?.IsOfflinePayment ?? false;
        OrderProcessText = string.Format(BasketResources.OrderProcess, bundle?.OrderNumber);
        Description = IsOfflinePayment ? BasketResources.ThankYouDescription : BasketResources.ThankYouOnlineOrderDescription;
    }
}
