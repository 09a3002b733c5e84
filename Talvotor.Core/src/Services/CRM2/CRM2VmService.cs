/*
 * Submits an order through the CRM2 API service via the base class's Intercept and turns the reply
 * into an OrderCreatedResult.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Models.CRM2;
using Talvotor.API.Services.CRM2;
using Talvotor.Core.Model.Order;
using Talvotor.Core.Localization.Basket;
using Talvotor.Core.ViewModels.Base.Services;
using MvvmCross;

namespace Talvotor.Core.Services.CRM2;

public class CRM2VmService : BaseVMService, ICRM2VmService
{
    private static ICRM2Service CRM2Service { get => Mvx.IoCProvider.Resolve<ICRM2Service>(); }
    public async Task<OrderCreatedResult> CreateOrder(CreateOrderRequest order, CancellationToken? token = null)
    {
        var response = await Intercept(() => CRM2Service.CreateOrder(order, token));
        
        // Success needs a non-null reply whose Number parses as an int: "1045" gives OrderId 1045,
        // while "A-17" or no reply gives the localized failure message.
        if(response is not null && Int32.TryParse(response.Number, out var orderId))
        {
            return new OrderCreatedResult { OrderId = orderId, Success = true };
        }
        
        return new OrderCreatedResult { Success = false, ErrorMessage = BasketResources.ErrorMakingOrder };
    }
}
