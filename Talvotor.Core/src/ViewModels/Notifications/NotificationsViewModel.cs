/*
 * Lists the signed-in customer's push notifications from the last month and opens the detail
 * screen for a chosen one. Initialize decides authorization from the stored customer token, loads
 * notifications only when authorized, and wraps each model in NotificationsItemVM. An unauthorized
 * user is offered AuthCommand, which leads to MainEnterViewModel.
 */
using Talvotor.API.Services.Notification;
using Talvotor.Core.Localization.Cabinet;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Navigation;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Cabinet;
using Talvotor.Core.ViewModels.Cabinet.Notifications;
using Talvotor.Core.ViewModels.Cabinet.Notifications.Items;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System.Windows.Input;

namespace Talvotor.Core.ViewModels.Notifications;

public class NotificationsViewModel : BaseViewModel
{
    private readonly IPushNotificationService _pushNotificationService;

    public NotificationsViewModel(IPushNotificationService pushNotificationService)
    {
        _pushNotificationService = pushNotificationService;

        Title = CabinetResources.Notifications;
    }

    public string EmptyText => CabinetResources.YouHaveNotReceivedNotificationsYet;
    public string AuthText => CabinetResources.AuthRequiredForFullAccess;
    public string AuthBnTitle => CabinetResources.PerformAuth;

    private bool _authorized;
    public bool Authorized
    {
        get => _authorized;
        set => SetProperty(ref _authorized, value);
    }

    private MvxObservableCollection<NotificationsItemVM> _items;
    public MvxObservableCollection<NotificationsItemVM> Items
    {
        get => _items;
        set => SetProperty(ref _items, value);
    }

    private ICommand _selectionChangedCommand;
    public ICommand SelectionChangedCommand =>
        _selectionChangedCommand ?? (_selectionChangedCommand = new MvxCommand<NotificationsItemVM>(OnItemSelected));

    protected void OnItemSelected(NotificationsItemVM item)
    {
        // The model travels in a NavigationParameter under the key "item", with an empty
        // BaseBundle passed alongside.
        NavigationService.Navigate<NotificationsDetailViewModel, NavigationParameter>(new NavigationParameter
        {
            ["item"] = item.Model
        }, new BaseBundle());
    }


    private MvxCommand _authCommand;
    public MvxCommand AuthCommand =>
        _authCommand ?? (_authCommand = new MvxCommand(OnAuthExecute));

    private void OnAuthExecute()
    {
        NavigationService.Navigate<MainEnterViewModel>();
    }

    public override async Task Initialize()
    {
        IsLoading = true;

        try
        {
            // When not authorized the method returns early. Finally still clears IsLoading, but
            // base.Initialize is not awaited on that path.
            Authorized = CheckIsAuthorized();

            if (!Authorized)
                return;

            // Failures in loading are caught and discarded, leaving Items as it was, which is null
            // if nothing was loaded before.
            var models = await _pushNotificationService.GetPushNotificationsOfLastMonth(AppSettings.CustomerId);

            // The whole collection is replaced, so one property change is raised instead of
            // per-item notifications.
            Items = new MvxObservableCollection<NotificationsItemVM>(models.Select(model => new NotificationsItemVM(model)));
        }
        catch (Exception)
        {
        }
        finally
        {
            IsLoading = false;
        }

        await base.Initialize();
    }

    private static bool CheckIsAuthorized()
    {
        // Authorization means only that a non-empty CustomerToken is stored. The token's validity
        // is not checked here.
        if (!string.IsNullOrEmpty(AppSettings.CustomerToken))
            return true;
        return false;
    }
}
