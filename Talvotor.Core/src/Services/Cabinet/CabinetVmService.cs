/*
 * Wraps the personal cabinet API for view models: sending registration and login codes,
 * registering, acquiring a token, reading and editing the profile, options and the push token.
 * Successful registration, login or edit write the returned CustomerId and CustomerToken into
 * AppSettings, and the profile and options calls then read them from there, so one of the former
 * must succeed first. Failures are reported through OnConnectionException or OnException and
 * turned into false, null or AuthType.Error.
 */
using Talvotor.API.Exceptions;
using Talvotor.API.Models.Cabinet;
using MvvmCross.ViewModels;
using System;
using System.Net;
using Talvotor.API.Services.Cabinet;
using Talvotor.Core.Model;
using Talvotor.Core.ViewModels.Base.Services;
using Talvotor.Core.ViewModels.Items;

namespace Talvotor.Core.Services.Cabinet;

public class CabinetVmService : BaseVMService, ICabinetVmService {
    #region services
    /// <summary>
    /// Resolved lazily on first use and then kept for the lifetime of this instance.
    /// </summary>
    private ICabinetService _cabinetApiService;
    protected ICabinetService CabinetApiService =>
        _cabinetApiService ??= MvvmCross.Mvx.IoCProvider.Resolve<ICabinetService>();

    private IAnalyticsService _analyticsService;
    protected IAnalyticsService AnalyticsService =>
        _analyticsService ??= MvvmCross.Mvx.IoCProvider.Resolve<IAnalyticsService>();

    #endregion
    /// <summary>
    /// If the API returns null the list stays empty; a failure returns null instead, so callers can
    /// tell the two apart.
    /// </summary>
    public async System.Threading.Tasks.Task<MvxObservableCollection<SelectableItemVM>> LoadLocationsList(System.Threading.CancellationTokenSource cancellationTokenSource) {
        try {
            var result = await CabinetApiService.LoadCitiesList(cancellationTokenSource);
            var ret=new MvxObservableCollection<SelectableItemVM>();
            result?.Locations.ForEach(o =>
            {
                ret.Add(new SelectableItemVM(){Value = o});
            });
            
            return ret;
        }
        catch (ConnectionException err) { OnConnectionException(err); }
        catch (Exception error) { OnException(error); }
        return null;
    }

    public virtual async System.Threading.Tasks.Task<bool> RegCodeSend(string mobile, System.Threading.CancellationTokenSource cancellationTokenSource) {
        try {
            await CabinetApiService.RegCodeSend(mobile, cancellationTokenSource);
            return true;
        }
        catch (ConnectionException err) { OnConnectionException(err); }
        catch (Exception error) { OnException(error); }
        return false;
    }

    /// <summary>
    /// Device id and Firebase token come from AppSettings rather than from the caller.
    /// </summary>
    public virtual async System.Threading.Tasks.Task<bool> Register(
        string code, string city, string mobile, string name, string surname, string birthdate, string gender,string email, System.Threading.CancellationTokenSource cancellationTokenSource) {
        try {
            var result = await CabinetApiService.Register(code, AppSettings.DeviceId, city, mobile,
                name, surname, birthdate,gender, email ,AppSettings.FirebaseToken, cancellationTokenSource);
            // The id is stored before SetUser, which reads it back from AppSettings, so these
            // lines must stay in this order.
            AppSettings.CustomerId = result.CustomerId;
            AppSettings.CustomerToken = result.CustomerToken;
            AnalyticsService.SetUser(AppSettings.CustomerId);
            return true;
        }
        catch (ConnectionException err) { OnConnectionException(err); }
        catch (Exception error) { OnException(error); }
        return false;
    }

    /// <summary>
    /// A 404 means no account exists for this number and returns NotFound without reporting an
    /// error; other connection errors are reported and give Error.
    /// </summary>
    public async System.Threading.Tasks.Task<AuthType> AuthCodeSend(string mobile, System.Threading.CancellationTokenSource cancellationTokenSource) {
        try {
            await CabinetApiService.AuthCodeSend(mobile, cancellationTokenSource);
            return AuthType.Found;
        }
        catch (ConnectionException err) {
            if (err.RequestResult.ResponseCode == HttpStatusCode.NotFound) {
                return AuthType.NotFound;
            }
            
            OnConnectionException(err);
        }
        catch (Exception error) { OnException(error); }
        return AuthType.Error;
    }

    /// <summary>
    /// Same persistence steps as Register, so both paths leave AppSettings in the same logged-in
    /// state.
    /// </summary>
    public virtual async System.Threading.Tasks.Task<bool> AcquireToken(string code, string mobile, System.Threading.CancellationTokenSource cancellationTokenSource) {
        try {
            var result = await CabinetApiService.AcquireToken(code, AppSettings.DeviceId, mobile,
                AppSettings.FirebaseToken, cancellationTokenSource);
            AppSettings.CustomerId = result.CustomerId;
            AppSettings.CustomerToken = result.CustomerToken;
            AnalyticsService.SetUser(AppSettings.CustomerId);
            return true;
        }
        catch (ConnectionException err) { OnConnectionException(err); }
        catch (Exception error) { OnException(error); }
        return false;
    }

    public virtual async System.Threading.Tasks.Task<CustomerInfo> Info(System.Threading.CancellationTokenSource cancellationTokenSource) {
        try { return await CabinetApiService.Info(AppSettings.DeviceId, AppSettings.CustomerToken, cancellationTokenSource); }
        catch (ConnectionException err) { OnConnectionException(err); }
        catch (Exception error) { OnException(error); }
        return null;
    }

    /// <summary>
    /// Returns true whenever the call succeeds; stored credentials change only when the response is
    /// a RegisterAuth, which allows an edit that changes the mobile number with a code to reissue
    /// them.
    /// </summary>
    public virtual async System.Threading.Tasks.Task<bool> Edit(
        string name, string surname, string email, string city, string birthdate, string gender, 
        System.Threading.CancellationTokenSource cancellationTokenSource, string mobile, string code = null) {
        try {
            if (await CabinetApiService.Edit(AppSettings.DeviceId, AppSettings.CustomerToken, name, surname, email, 
                    city, birthdate, gender, cancellationTokenSource, mobile, code) is RegisterAuth result) {
                AppSettings.CustomerId = result.CustomerId;
                AppSettings.CustomerToken = result.CustomerToken;
            }
            return true;
        }
        catch (ConnectionException err) { OnConnectionException(err); }
        catch (Exception error) { OnException(error); }
        return false;
    }

    public async System.Threading.Tasks.Task<Options> OptionsGet(System.Threading.CancellationTokenSource cancellationTokenSource) {
        try { return await CabinetApiService.OptionsGet(AppSettings.DeviceId, AppSettings.CustomerToken, cancellationTokenSource); }
        catch (ConnectionException err) { OnConnectionException(err); }
        catch (Exception error) { OnException(error); }
        return null;
    }
    /// <summary>
    /// Sends the three notification switches together, so each call sets all of them.
    /// </summary>
    public async System.Threading.Tasks.Task<bool> OptionsPost(bool smsOn, bool emailOn, bool pushesOn,
        System.Threading.CancellationTokenSource cancellationTokenSource) {
        try {
            await CabinetApiService.OptionsPost(AppSettings.DeviceId, AppSettings.CustomerToken, smsOn, emailOn, pushesOn,cancellationTokenSource);
            return true;
        }
        catch (ConnectionException err) { OnConnectionException(err); }
        catch (Exception error) { OnException(error); }
        return false;
    }
    
    /// <summary>
    /// Unlike the other calls this passes the source's token, not the source, and takes the
    /// customer token before the device id.
    /// </summary>
    public async System.Threading.Tasks.Task<bool> UpdateFirebaseToken(System.Threading.CancellationTokenSource cancellationTokenSource) {
        try {
            await CabinetApiService.UpdateFirebaseToken(
                AppSettings.CustomerToken, AppSettings.DeviceId, AppSettings.FirebaseToken, cancellationTokenSource.Token);
            return true;
        }
        catch (ConnectionException err) { OnConnectionException(err); }
        catch (Exception error) { OnException(error); }
        return false;
    }
}
