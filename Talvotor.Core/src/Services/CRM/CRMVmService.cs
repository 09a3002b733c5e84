/*
 * Looks up a customer's numeric id and creates or checks orders through the CRM API service, which
 * is resolved from the MvvmCross IoC container on each use. CRMVmService turns API failures into
 * sentinel values or null and reports them through the base class's OnConnectionException and
 * OnException, while cancellation always reaches the caller. MockCRMVmService keeps the same
 * interface but returns fixed customer and duplicate-order results, and passes order creation to a
 * CRMVmService it creates itself.
 */
using System;
using System.Threading.Tasks;
using Talvotor.API.Extensions;
using Talvotor.API.Models.CRM;
using Talvotor.API.Services.CRM;
using Talvotor.Core.ViewModels.Base.Services;
using MvvmCross;
using System.Linq;
namespace Talvotor.Core.Services.CRM;

public class CRMVmService : BaseVMService, ICRMVmService
{
    public ICRMService ApiService => Mvx.IoCProvider.Resolve<ICRMService>();

    /// <summary>
    /// Tries the keys in order: customerId, then phone, then email, moving on only while the
    /// response is null or has no customers. The phone query runs whenever the id finds nothing,
    /// even if phone is null, and the email query runs only when email is non-empty. Returns the
    /// highest Id among the matches, -1 when nothing matches, and -2 after a connection or other
    /// error.
    /// </summary>
    public async Task<int> GetCustomer(string? customerId = null, string? phone = null, string? email = null)
    {
        try
        {
            var cResponce = await this.ApiService.GetCustomer(customerId: customerId);
            if(cResponce == null || cResponce.Customers.IsNullOrEmpty())
            {
                cResponce = await this.ApiService.GetCustomer(phone: phone);

                if (!string.IsNullOrEmpty(email))
                {
                    if (cResponce == null || cResponce.Customers.IsNullOrEmpty())
                    {
                        cResponce = await this.ApiService.GetCustomer(email: email);
                    }
                }
            }

            if(cResponce != null && !cResponce.Customers.IsNullOrEmpty())
            {
                // Aggregate keeps whichever customer has the larger Id, so matches with Ids 5, 12
                // and 9 give 12. The non-empty check above keeps Aggregate from throwing on an
                // empty sequence.
                return cResponce.Customers.Aggregate((c1, c2) => c1.Id > c2.Id ? c1 : c2).Id;
            }
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (API.Exceptions.ConnectionException ex)
        {
            OnConnectionException(ex);
            return -2;
        }
        catch (Exception ex)
        {
            OnException(ex);
            return -2;
        }
        return -1;
    }

    /// <summary>
    /// Connection failures are rethrown here rather than reported, so callers must handle them;
    /// other errors are reported and give null.
    /// </summary>
    public async Task<CreateOrderResponse?> CreateOrder(Order order)
    {
        try
        {
            return await ApiService.CreateOrder(order);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (API.Exceptions.ConnectionException ex)
        {
            throw;
        }
        catch (Exception ex)
        {
            OnException(ex);
        }

        return null;
    }

    public async Task<OrdersFilterResult?> FindDuplicateOrders(string orderId)
    {
        // A null or empty id returns null without calling the API.
        if (String.IsNullOrEmpty(orderId))
        {
            return null;
        }

        try
        {
            return await ApiService.FindOrderById(orderId);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (API.Exceptions.ConnectionException ex)
        {
            OnConnectionException(ex);
        }
        catch (Exception ex)
        {
            OnException(ex);
        }

        return null;
    }
}

public class MockCRMVmService : ICRMVmService
{
    private CRMVmService _reamVMService;

    public MockCRMVmService()
    {
        _reamVMService = new CRMVmService();
    }

    public Task<CreateOrderResponse?> CreateOrder(Order order)
    {
        return _reamVMService.CreateOrder(order);
    }

    public Task<int> GetCustomer(string? customerId = null, string? phone = null, string? email = null)
    {
        return Task.FromResult(12345);
    }

    public Task<OrdersFilterResult?> FindDuplicateOrders(string orderId)
    {
        OrdersFilterResult result = new OrdersFilterResult();
        result.Success = true;
        result.Orders = new FilterOrder[0];

        return Task.FromResult(result);
    }
}
