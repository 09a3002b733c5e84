/*
 * Declares the account calls the view models make: registration and login by a code sent to a
 * mobile number, reading and editing the profile, notification options and the push token update.
 * Each call takes a CancellationTokenSource from the caller, and most answer with a bool.
 */
using Talvotor.API.Models.Cabinet;
using MvvmCross.ViewModels;
using Talvotor.Core.Model;
using Talvotor.Core.ViewModels.Items;

namespace Talvotor.Core.Services.Cabinet;

public interface ICabinetVmService
{
    Task<MvxObservableCollection<SelectableItemVM>> LoadLocationsList(CancellationTokenSource cancellationTokenSource);
    Task<bool> RegCodeSend(string mobile, CancellationTokenSource cancellationTokenSource);
    Task<bool> Register(string code, string city, string mobile, string name, string surname, string birthdate, string gender, string email, CancellationTokenSource cancellationTokenSource);
    /// <summary>
    /// Unlike RegCodeSend, this answers with an AuthType rather than a bool.
    /// </summary>
    Task<AuthType> AuthCodeSend(string mobile, CancellationTokenSource cancellationTokenSource);
    Task<bool> AcquireToken(string code, string mobile, CancellationTokenSource cancellationTokenSource);
    Task<CustomerInfo> Info(CancellationTokenSource cancellationTokenSource);
    /// <summary>
    /// mobile and code are optional and come after the cancellation source.
    /// </summary>
    Task<bool> Edit(string name, string surname, string email, string city, string birthdate, string gender, CancellationTokenSource cancellationTokenSource, string mobile = null, string code = null);
    Task<Options> OptionsGet(CancellationTokenSource cancellationTokenSource);
    Task<bool> OptionsPost(bool smsOn, bool emailOn, bool pushesOn, CancellationTokenSource cancellationTokenSource);
    Task<bool> UpdateFirebaseToken(CancellationTokenSource cancellationTokenSource);
}
