/*
 * Wraps async calls so that failures become user alerts instead of exceptions. Intercept returns
 * true or the awaited value on success, and false or default(T) after a handled failure. A
 * ConnectionException has its response body read by GetResponseContent and shown as a parsed
 * server message, as the raw body, or not at all. Any other exception shows its Message. When
 * silent is true neither exception filter matches, so the exception reaches the caller.
 */
using Talvotor.API.Exceptions;
using Talvotor.API.Models.Request;
using Talvotor.Core.Localization;
using Talvotor.Core.Localization.Common;
using Talvotor.Core.Localization.Errors;
using Talvotor.Core.Localization.ViewResources;
using Talvotor.Core.Messages.Errors;
using Talvotor.Core.Model;
using Talvotor.Core.Model.Navigation.Hints;
using Talvotor.Core.Services.UserDialogs;
using MvvmCross;
using MvvmCross.Exceptions;
using MvvmCross.Navigation;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Talvotor.Core.ViewModels.Base.Services
{
    public class BaseVMService
    {
        protected async Task<bool> Intercept(Func<Task> expression, bool silent = false)
        {
            try
            {
                await expression.Invoke();

                return true;
            }
            catch (Talvotor.API.Exceptions.ConnectionException ex) when (!silent)
            {
                OnConnectionException(ex);
            }
            catch (Exception ex) when (!silent)
            {
                OnException(ex);
            }

            return false;
        }

        protected async Task<T> Intercept<T>(Func<Task<T>> expression, bool silent = false)
        {
            try
            {
                return await expression.Invoke();
            }
            catch (Talvotor.API.Exceptions.ConnectionException ex) when (!silent)
            {
                OnConnectionException(ex);
            }
            catch (Exception ex) when (!silent)
            {
                OnException(ex);
            }

             // For reference types this is null and for value types their default, so a caller
             // cannot tell a handled failure from a call that really returned that value.
             return await Task.FromResult(default(T));
        }

        /// <summary>
        /// Being async void, the alert is started and Intercept returns without waiting for it to
        /// be dismissed.
        /// </summary>
        protected virtual async void OnException(Exception ex, string? message = null)
        {
            await Mvx.IoCProvider.Resolve<IUserDialogs>().Alert(ex.Message);
        }

        protected virtual async void OnConnectionException(Talvotor.API.Exceptions.ConnectionException ex)
        {
            string responseContent = await GetResponseContent(ex);

            // An empty string means GetResponseContent found nothing more to show, and it may
            // already have shown its own alert or navigated.
            if (!string.IsNullOrEmpty(responseContent))
            {
                try
                {
                    var errorModel = JsonConvert.DeserializeObject<ErrorModel>(responseContent);

                    // Shows the first server error message, or NoConnection when any part of that
                    // chain is null. An empty Error list makes First() throw, which, like invalid
                    // JSON, lands in the catch that shows the raw body.
                    await Mvx.IoCProvider.Resolve<IUserDialogs>().Alert(errorModel?.Messages?.Error?.First().Message ?? CommonResources.NoConnection);
                }
                catch
                {
                    await Mvx.IoCProvider.Resolve<IUserDialogs>().Alert(responseContent);
                }
            }
        }

        protected virtual async Task<string> GetResponseContent(Talvotor.API.Exceptions.ConnectionException ex)
        {
            // Requests that were canceled or have no result give no alert at all.
            if (ex?.RequestResult == null || ex.RequestResult.RequestCanceled)
            {
                return string.Empty;
            }

            RequestResult requestResult = ex.RequestResult;

            switch (requestResult.ResponseCode)
            {
                // Forbidden and RequestTimeout responses are dropped without an alert.
                case System.Net.HttpStatusCode.Forbidden:
                case System.Net.HttpStatusCode.RequestTimeout:
                    return string.Empty;

                // A 422 response sends the app to login through a presentation hint, then falls
                // through so its body can still be read and shown.
                case System.Net.HttpStatusCode.UnprocessableEntity:
                    Mvx.IoCProvider?.Resolve<IMvxNavigationService>()?.ChangePresentation(new LoginPresentationHint());
                    break;
            }

            // A transport-level failure shows NoConnection here and returns empty so the caller
            // does not alert a second time.
            if (requestResult.Exception is System.Net.Http.HttpRequestException)
            {
                await Mvx.IoCProvider.Resolve<IUserDialogs>().Alert(CommonResources.NoConnection);

                return string.Empty;
            }

            if (requestResult.ResponseContent == null)
            {
                return string.Empty;
            }

            var content = await requestResult.ResponseContent.ReadAsStringAsync();

            return content;
        }
    }
}
