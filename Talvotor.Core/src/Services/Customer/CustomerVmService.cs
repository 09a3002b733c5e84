/*
 * Wraps the customer API service for bonus balances, transaction previews, customer orders and
 * profile deletion, and resolves that service from the IoC container on each use. Failures come
 * back as 0, null or false once they have been reported through the base class, while
 * OperationCanceledException propagates from every method except DeleteProfile.
 * MockCustomerVmService returns fixed values for every call except PreviewTransaction, which it
 * passes to a CustomerVmService it creates itself.
 */
using System;
using System.Globalization;
using Talvotor.API.Services.Customer;
using Talvotor.Core.ViewModels.Base.Services;
using MvvmCross;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Coupons;
using Talvotor.API.Models.Customer;
namespace Talvotor.Core.Services.Customer;

public class CustomerVmService : BaseVMService, ICustomerVmService
{
    public ICustomerService ApiService => Mvx.IoCProvider.Resolve<ICustomerService>();

    public async Task<decimal> GetBonusBalance(string customerId)
    {
        try
        {
            // A null response or an unparsable Balance gives 0. TryParse uses the invariant culture,
            // so "12.5" is read the same way on every device locale.
            return decimal.TryParse((await ApiService.GetBalance(customerId))?.Balance, NumberStyles.Number,
                    CultureInfo.InvariantCulture, out var balance)
                ? balance
                : 0;
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (API.Exceptions.ConnectionException)
        {
        }
        catch (Exception ex)
        {
            OnException(ex);
        }

        // Reached after a connection failure, which this method does not report, or after any
        // other error, which it does; either way the balance reads as 0.
        return default;
    }
    public async Task<CustomerTransactionPreview> PreviewTransaction(string orderId, string customerId, bool useBonus,
        IEnumerable<BasketItem> items, IEnumerable<Coupon> coupons, string shop = "www.talvotor.kz")
    {
        try
        {
            return await ApiService.PreviewTransactionIm(orderId, customerId, useBonus, items, coupons, shop);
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

        // Null here means the preview failed and the error has already been reported, so callers
        // must check for it before reading totals.
        return null;
    }

    /// <summary>
    /// Passes bonusUsed and the coupons, which may be null, straight to MakeOrder, and returns null
    /// after reporting any failure.
    /// </summary>
    public async Task<CustomerOrder> MakeCustomerOrder(string orderId, string customerId, decimal bonusUsed,
        IEnumerable<BasketItem> items,
        List<Coupon> coupons = null,
        string shop = "www.talvotor.kz")
    {
        try
        {
            return await ApiService.MakeOrder(orderId, customerId, bonusUsed, items, coupons, shop);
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

    /// <summary>
    /// Returns true only when the API call completes without throwing. With no
    /// OperationCanceledException clause, a cancelled token falls into the general catch, is
    /// reported through OnException and gives false.
    /// </summary>
    public async Task<bool> DeleteProfile(string customerId, CancellationTokenSource cancellationTokenSource)
    {
        if (string.IsNullOrEmpty(customerId))
            return false;

        try
        {
            await ApiService.DeleteProfile(customerId, cancellationTokenSource.Token);

            return true;
        }
        catch (API.Exceptions.ConnectionException ex)
        {
            OnConnectionException(ex);
        }
        catch (Exception ex)
        {
            OnException(ex);
        }

        return false;
    }
}

public class MockCustomerVmService : ICustomerVmService
{

    private CustomerVmService _realVmService;
    public MockCustomerVmService()
    {
        _realVmService = new CustomerVmService();
    }
    public Task<bool> DeleteProfile(string customerId, CancellationTokenSource cancellationTokenSource)
    {
        return Task.FromResult(true);
    }

    public Task<decimal> GetBonusBalance(string customerId)
    {
        return Task.FromResult(9999m);
    }

    public Task<CustomerOrder> MakeCustomerOrder(string orderId, string customerId, decimal bonusUsed, IEnumerable<BasketItem> items, List<Coupon> coupons = null, string shop = "www.talvotor.kz")
    {
        return Task.FromResult(new CustomerOrder { OrderId = "123456"});
    }

    public Task<CustomerTransactionPreview> PreviewTransaction(string orderId, string customerId, bool useBonus, IEnumerable<BasketItem> items,
        IEnumerable<Coupon> coupons, string shop = "www.talvotor.kz")
    {
        return _realVmService.PreviewTransaction(orderId, customerId, useBonus, items, coupons, shop);
    }
}
