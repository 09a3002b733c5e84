/*
 * Declares help content reads: terms as one string and FAQ items.
 */
using Talvotor.Core.ViewModels.Help.Faq.Items;

namespace Talvotor.Core.Services.Help;

public interface IHelpVmService
{
    Task<string> GetTerms(CancellationTokenSource cancellationTokenSource);
    Task<List<HelpFaqItemVm>> GetFaqItems(CancellationTokenSource cancellationTokenSource);
}
