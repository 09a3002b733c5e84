/*
 * Fetches the terms text and the FAQ entries through the products API service, which is resolved
 * once when the service is constructed. Both methods report connection and other errors through
 * the base class and return null on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross;
using Talvotor.API.Exceptions;
using Talvotor.API.Services.Products;
using Talvotor.Core.Helpers;
using Talvotor.Core.ViewModels.Base.Services;
using Talvotor.Core.ViewModels.Help.Faq.Items;

namespace Talvotor.Core.Services.Help;

public class HelpVmService : BaseVMService, IHelpVmService
{

    private IProductsService _productsApiService = Mvx.IoCProvider.Resolve<IProductsService>();

    public async Task<string> GetTerms(CancellationTokenSource cancellationTokenSource)
    {
        try
        {
            // The terms are returned only after StringHelper.StripTagsCharArray has processed
            // them; an error thrown there is reported like a server error.
            return StringHelper.StripTagsCharArray(await _productsApiService.GetTerms(cancellationTokenSource));
        }
        catch (ConnectionException ex)
        {
            OnConnectionException(ex);
        }
        catch(Exception ex)
        {
            OnException(ex);
        }

        return null;
    }
    public async Task<List<HelpFaqItemVm>> GetFaqItems(CancellationTokenSource cancellationTokenSource)
    {
        try
        {
            var taskResult = await _productsApiService.GetFaqItems(cancellationTokenSource);
            // Copies only Question and Answer into each HelpFaqItemVm and keeps the server's
            // order.
            return taskResult.Select(item => new HelpFaqItemVm { Question = item.Question, Answer = item.Answer })
                .ToList();
        }
        catch (ConnectionException ex)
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
