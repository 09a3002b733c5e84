/*
 * Wraps the basket API for view models, turning failures into reports through
 * OnConnectionException or OnException plus a fallback return value, so callers see empty
 * collections, false, null or zero instead of exceptions. Basket loading, summary amount and
 * quantity changes run through ITasksQueueService with a fresh CancellationTokenSource per call,
 * and each new call cancels the previous one of its kind. LoadedBasket caches the last fetched
 * basket so a later load can rebuild item view models without a request. CreateOrder registers the
 * order with the customer service, resolves the CRM customer, then submits to CRM with retries and
 * a duplicate check.
 */
using Talvotor.API.Exceptions;
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Catalogue;
using Talvotor.Core.Extensions;
using Talvotor.Core.Localization.Basket;
using Talvotor.Core.Services.CRM;
using Talvotor.Core.Services.TasksQueue;
using Talvotor.Core.Services.UserDialogs;
using Talvotor.Core.ViewModels.Basket.Items;
using static MvvmCross.Mvx;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Services.Basket;
using Talvotor.Core.Extensions.Analytics;
using Talvotor.Core.Model.Order;
using Talvotor.Core.Model.User;
using Talvotor.Core.Services.CRM2;
using Talvotor.Core.Services.Customer;
using Talvotor.Core.ViewModels.Base.Services;

namespace Talvotor.Core.Services.Basket;


public class BasketVmService : BaseVMService, IBasketVmService {
    /// <summary>
    /// Retry cap for CreateOrder: with repeatCount++ &lt; 3 the loop repeats after failures at
    /// counts 0, 1 and 2, so up to four CRM attempts in total.
    /// </summary>
    private const int MaxRepeatCerateOrder = 3;
    private const int DelayRepeatSec = 2;

    #region services
    /// <summary>
    /// Resolved from the container on every access rather than cached.
    /// </summary>
    public IBasketService ApiService => IoCProvider.Resolve<IBasketService>();

    /// <summary>
    /// Overridable factory so subclasses can supply their own item view model per basket line.
    /// </summary>
    protected virtual BasketItemVM SetupItem(BasketItem model) {
        return new BasketItemVM(model);
    }

    protected ICRMVmService CRMVmService => IoCProvider.Resolve<ICRMVmService>();
    protected ICRM2VmService CRM2VmService => IoCProvider.Resolve<ICRM2VmService>();
    protected ICustomerVmService CustomerVmService => IoCProvider.Resolve<ICustomerVmService>();
    #endregion
    /// <summary>
    /// Shared by successive LoadItemsIfNeeded calls; starting a new load cancels the one in flight.
    /// </summary>
    private CancellationTokenSource _basketCTS;

    /// <summary>
    /// One source per product id, so changing one product's quantity cancels only that product's
    /// earlier pending change.
    /// </summary>
    private Dictionary<string, CancellationTokenSource> _quantityCTSs = new();
    private CancellationTokenSource _basketAmountCTS;

    public BasketModel LoadedBasket { get; private set; }
    /// <summary>
    /// Queues IsNeedToLoad for the given version; only when it returns true is the basket fetched
    /// and LoadedBasket replaced, otherwise items are rebuilt from the cached basket. Cancellation
    /// is swallowed, so a superseded call returns an empty collection.
    /// </summary>
    public async Task<MvxObservableCollection<BasketItemVM>> LoadItemsIfNeeded(string basketVersionId = null) {
        MvxObservableCollection<BasketItemVM> ret = new MvxObservableCollection<BasketItemVM>();
        // The queued lambdas read the _basketCTS field when they run, so they pick up whichever
        // source is current at that moment.
        if (_basketCTS != null) _basketCTS.Cancel();
        _basketCTS = new CancellationTokenSource();
        try {
            if (await IoCProvider.Resolve<ITasksQueueService>().Append<bool>(
                    () => ApiService.IsNeedToLoad(basketVersionId, _basketCTS.Token), _basketCTS.Token)) {
                LoadedBasket = await IoCProvider.Resolve<ITasksQueueService>().Append<BasketModel>(() => ApiService.GetBasket(_basketCTS.Token), _basketCTS.Token);
                
                if (LoadedBasket != null && !LoadedBasket.Items.IsNullOrEmpty()) {
                    ret = new MvxObservableCollection<BasketItemVM>(LoadedBasket.Items.Select(SetupItem));
                }
            }
            else {
                if (LoadedBasket != null && LoadedBasket.Items != null && !LoadedBasket.Items.IsNullOrEmpty()) {
                    ret = new MvxObservableCollection<BasketItemVM>(LoadedBasket.Items.Select(SetupItem));
                }
            }
        }
        catch (OperationCanceledException) { /* ignored */ }
        catch (ConnectionException err) { OnConnectionException(err); }
        catch (Exception error) { OnException(error); }
        return ret;
    }

    /// <summary>
    /// Calls the API directly, outside the task queue and without a token; errors are also written
    /// to the console.
    /// </summary>
    public async Task<bool> AddProductToBasket(string groupId, string productId) {
        try {
            await ApiService.AddProductToBasket(groupId, productId);
            return true;
        }
        catch (ConnectionException err) { Console.WriteLine(err.Message); OnConnectionException(err); }
        catch (Exception error) { Console.WriteLine(error.Message); OnException(error); }
        return false;
    }
    /// <summary>
    /// Null means either a failed request or a response without a quantity.
    /// </summary>
    public async Task<float?> BasketProductQuantity(string productId) {
        float? quantity = null;
        try {
            var quantityResponse = await ApiService.BasketProductQuantity(productId);
                quantity = quantityResponse?.Quantity;
        }
        catch (ConnectionException err) { OnConnectionException(err); }
        catch (Exception error) { OnException(error); }
        return quantity;
    }

    public async Task<bool> DeleteItem(string productId) {
        bool result = false;
        try {
            // Queued like the other basket writes, but with no cancellation token, so a later call
            // cannot cancel it.
            await IoCProvider.Resolve<ITasksQueueService>().Append(() => ApiService.DeleteBasketProduct(productId));
            result = true;
        }
        catch (ConnectionException err) { OnConnectionException(err); }
        catch (Exception error) { OnException(error); }
        return result;
    }

    /// <summary>
    /// When the server marks the basket invalid, its message is shown in an error dialog before
    /// false is returned; request errors also give false without a dialog.
    /// </summary>
    public async Task<bool> IsBasketValid(string versionId, CancellationToken token) {
        bool isValid = false;
        try {
            BasketValidity validityResult = await ApiService.CheckBasketValidity(versionId, token);
            isValid = validityResult.IsValid;
            if (!isValid) {
                await IoCProvider.Resolve<IUserDialogs>().Error(validityResult.NotValidMessage);
            }
        }
        catch (ConnectionException err) { OnConnectionException(err); }
        catch (Exception error) { OnException(error); }
        return isValid;
    }

    /// <summary>
    /// Unlike LoadItemsIfNeeded, cancellation is rethrown, so a caller superseded by a newer amount
    /// request gets OperationCanceledException instead of a value.
    /// </summary>
    public async Task<decimal> LoadBasketSummaryAmount() {
        
        BasketAmount amountResponse = new BasketAmount();
        try {
            if (_basketAmountCTS != null) {
                _basketAmountCTS.Cancel();
                _basketAmountCTS = null;
            }
            _basketAmountCTS = new CancellationTokenSource();
            amountResponse = await IoCProvider
                .Resolve<ITasksQueueService>()
                .Append<BasketAmount>(() => ApiService.GetBasketSummaryAmount(_basketAmountCTS.Token), _basketAmountCTS.Token);
        }
        catch (OperationCanceledException) { throw; }
        catch (ConnectionException err) { OnConnectionException(err); }
        catch (Exception error) { OnException(error); }
        // Falls back to zero when the response or its amount is null, including after a reported
        // error.
        return amountResponse?.Amount ?? decimal.Zero;
    }
    /// <summary>
    /// A repeated call for the same id cancels the earlier source before queuing the new change; on
    /// other errors the default ProductQuantity created above is returned.
    /// </summary>
    public async Task<ProductQuantity> ChangeQuantityTo(string id, float quantity) {
        
        ProductQuantity quantityResponse = new ProductQuantity();
        try {
            if (_quantityCTSs.ContainsKey(id) && _quantityCTSs[id]!=null) {
                _quantityCTSs[id].Cancel();
            }
            _quantityCTSs[id] = new CancellationTokenSource();
            quantityResponse = await IoCProvider
                .Resolve<ITasksQueueService>()
                .Append<ProductQuantity>(() => ApiService.ChangeQuantity(id, quantity, _quantityCTSs[id].Token), _quantityCTSs[id].Token);
        }
        catch (OperationCanceledException) { throw; }
        catch (ConnectionException err) { 
            OnConnectionException(err); 
            // A request replaced by a newer one is still reported, then rethrown as
            // OperationCanceledException so callers handle it like any other cancellation.
            if(err.RequestResult.RequestCancelReason == API.Models.Request.RequestCancelReason.Replaced)
                throw new OperationCanceledException(err.Message,err);
        }
        catch (Exception error) { OnException(error); }
        return quantityResponse;
    }

    public async Task<Model.Order.OrderCreatedResult> CreateOrder2(API.Models.CRM2.CreateOrderRequest order, CancellationToken? cancellationToken = null) {
        var ret=await CRM2VmService.CreateOrder(order, cancellationToken);
        return  ret;
    }
    
    
    /// <summary>
    /// Three steps must run in order: the customer-side order must yield an OrderId, the CRM
    /// customer id must be fetched with the normalised phone, and only then is the CRM order built
    /// and sent.
    /// </summary>
    public async Task<OrderCreatedResult> CreateOrder(OrderEntity orderEntity, CancellationToken? cancellationToken = null) {
        var customerResult = await CustomerVmService.MakeCustomerOrder(AppSettings.OrderId.ToString(),
            AppSettings.CustomerId, orderEntity.BonusUsed, orderEntity.Items, orderEntity.ApplyCoupons,"www.shop.example");
        
        if (string.IsNullOrEmpty(customerResult?.OrderId)) {
            return new OrderCreatedResult() { Success = false, ErrorMessage = BasketResources.ErrorMakingOrder };
        }

        // Prefixes "+" to what AllNumbersFromString returns for the entered phone, and the same
        // string is used for the customer lookup and the order.
        var phone = "+"+orderEntity.Phone.AllNumbersFromString();
      
        int crmCustomerId = await CRMVmService.GetCustomer(AppSettings.CustomerId, phone, orderEntity.Email);
        // This result from GetCustomer ends the call with a failure that carries no ErrorMessage.
        if (crmCustomerId == -2) {
            return new OrderCreatedResult() { Success = false };
        }
        
        int repeatCount = 0;
        bool needRepeat = false;
        do {
            try {
                var order = new API.Models.CRM.Order() {
                    OrderId = AppSettings.OrderId.ToString(),
                    LastName = AppSettings.UsersSurname,
                    FirstName = orderEntity.Name,
                    MiddleName = null,
                    Email = orderEntity.Email,
                    Phone = phone,
                    CRMCustomerId = crmCustomerId,
                    Items = orderEntity.Items,
                    CustomerId = int.TryParse(AppSettings.CustomerId, out var id) ? id : -1,
                    BonusUsed = (int)orderEntity.BonusUsed,
                    Comment = orderEntity.Comment??string.Empty,
                    PaymentType= orderEntity.PaymentType,
                    Delivery = GetOrderDelivery(orderEntity),
                    MobilePlatform = orderEntity.MobilePlatform
                };

                var createResult = await CRMVmService.CreateOrder(order);
                OrderCreatedResult result = new OrderCreatedResult();
                // A null result or Success other than true counts as failure, using the server's
                // message when it has one and the generic error text otherwise.
                if (createResult?.Success == true) {
                    result.Success = true;
                    result.OrderId = createResult.Id;
                }
                else {
                    result.Success = false;
                    result.ErrorMessage = string.IsNullOrEmpty(createResult?.ErrorMsg)
                        ? BasketResources.Error
                        : createResult.ErrorMsg;
                }
                return result;
            }
            catch (ConnectionException err) {
                needRepeat = false;
                // Retrying happens only for a non-success HTTP status; a missing request result
                // ends the loop straight away.
                if (err.RequestResult != null && !err.RequestResult.IsSuccessStatusCode()) {
                    // Waits two seconds so that an order the server may have created despite the
                    // error can be found by the duplicate check below.
                    await Task.Delay(TimeSpan.FromSeconds(DelayRepeatSec));
                    try {
                        var ordersResult = await CRMVmService.FindDuplicateOrders(AppSettings.OrderId.ToString());
                        if (ordersResult != null) {
                            // A valid order already stored under this OrderId is returned as
                            // success, so no second order is submitted.
                            if (ordersResult.Success && ordersResult.HasOrders && ordersResult.IsValidOrder) {
                                return new OrderCreatedResult() { Success = true, OrderId = ordersResult.OrderId };
                            }    
                        }
                    }catch(Exception){}
                    needRepeat =  repeatCount++ < MaxRepeatCerateOrder;
                }
            }
        }
        while (needRepeat);
        return new OrderCreatedResult() { Success = false, ErrorMessage = BasketResources.Error };
    }

    /// <summary>
    /// A missing delivery gives an empty OrderDelivery; pickup orders get the mapped pickup service
    /// and no address, other orders get the mapped address and no service.
    /// </summary>
    private API.Models.CRM.OrderDelivery GetOrderDelivery(OrderEntity orderEntity) {
        if (orderEntity?.Delivery == null) return new API.Models.CRM.OrderDelivery();
        var deliveryEntity = orderEntity.Delivery;
        var ret = deliveryEntity.ToOrderDelivery();

        if (deliveryEntity.IsPickup) {
            ret.Service = orderEntity.PickupDeliveryService.ToCrmService();
        } else {
            ret.Address = orderEntity.Delivery.Address.ToDeliveryAddress();
        }

        return ret;
    }
}
