/*
 * Implements the cabinet service interface with fixed results and no network calls, and most of
 * its methods wait 500 ms before answering. Register and AcquireToken also write fixed values into
 * AppSettings, so code that reads CustomerId or CustomerToken afterwards sees them. AuthCodeSend
 * always reports AuthType.NotFound, and Info returns an empty CustomerInfo with no delay.
 */
using Talvotor.API.Models.Cabinet;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Talvotor.Core.Model;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Services.Cabinet;
using Talvotor.Core.ViewModels.Base.Products;
using Talvotor.Core.ViewModels.Items;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Talvotor.Core.Services.Mock.Cabinet;

public class MockCabinetVmService : Talvotor.Core.ViewModels.Base.Services.BaseVMService, ICabinetVmService
{
    public async Task<MvxObservableCollection<SelectableItemVM>> LoadLocationsList(CancellationTokenSource cancellationTokenSource)
    {
        MvxObservableCollection<SelectableItemVM> items = new MvxObservableCollection<SelectableItemVM>();
        // Builds 40 entries, with Id 0 to 39 and Value "City 0" to "City 39".
        for (int i = 0; i < 40; i++)
        {
            items.Add(new SelectableItemVM(){Id = i, Value = $"City {i}"});
        }
        await Task.Delay(500);
        return items;
    }

    /// <summary>
    /// Returns true whatever mobile number is given.
    /// </summary>
    public async Task<bool> RegCodeSend(string mobile, CancellationTokenSource cancellationTokenSource)
    {
        await Task.Delay(500);
        return Task.FromResult(true).Result;
    }

    public async Task<bool> Register(string code, string city, string mobile, string name, string surname, string birthdate, string gender, string email, CancellationTokenSource cancellationTokenSource)
    {
        await Task.Delay(500);
        // Sets the customer id as well as the token, whereas AcquireToken sets only the token.
        AppSettings.CustomerId = "123123123123";
        AppSettings.CustomerToken = "00000000-0000-0000-0000-000000000000";
        return Task.FromResult(true).Result;
    }

    public async Task<AuthType> AuthCodeSend(string mobile, CancellationTokenSource cancellationTokenSource)
    {
        await Task.Delay(500);
        return Task.FromResult(AuthType.NotFound).Result;
    }

    public async Task<bool> AcquireToken(string code, string mobile, CancellationTokenSource cancellationTokenSource)
    {
        await Task.Delay(500);
        AppSettings.CustomerToken = "00000000-0000-0000-0000-000000000000";
        return Task.FromResult(true).Result;
    }

    public async Task<CustomerInfo> Info(CancellationTokenSource cancellationTokenSource)
    {
        return Task.FromResult(new CustomerInfo()).Result;
    }

    public async Task<bool> Edit(string name, string surname, string email, string city, string birthdate, string gender, CancellationTokenSource cancellationTokenSource, string mobile = null, string code = null)
    {
        await Task.Delay(500);
        return Task.FromResult(true).Result;
    }

    public async Task<Options> OptionsGet(CancellationTokenSource cancellationTokenSource)
    {
        throw new NotImplementedException();
    }

    public async Task<bool> OptionsPost(bool smsOn, bool emailOn, bool pushesOn, CancellationTokenSource cancellationTokenSource)
    {
        throw new NotImplementedException();
    }

    public async Task<bool> UpdateFirebaseToken(CancellationTokenSource cancellationTokenSource)
    {
        throw new NotImplementedException();
    }
}
