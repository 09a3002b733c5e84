/*
 * Opens help items and checks the screens and launches they lead to. Tap navigates to the help
 * screen each time and selects the single item of a type through the group that holds it.
 * ILauncher is replaced by a fake in each test, so links are recorded instead of opened and
 * CanLaunchUrl can be given an answer.
 */
using Talvotor.Core.Services;
using Talvotor.Core.Services.Navigation;
using Talvotor.Core.ViewModels.Help;
using Talvotor.Core.ViewModels.Help.Faq;
using Talvotor.Core.ViewModels.Help.FaqDetails;
using Talvotor.Core.ViewModels.Help.Items;
using Talvotor.Core.ViewModels.Help.Terms;
using Talvotor.Tests.Core.ViewModels;

namespace Talvotor.Tests.Jobs.Cabinet;

/// <summary>
/// Help: the FAQ and the terms from the server stand-in, the contacts opened through the platform's launcher.
/// </summary>
[Collection("ApiSettings")]
public class HelpJobs
{
    /// <summary>
    /// Opens the help screen and taps the item of the type.
    /// </summary>
    private static async Task<HelpItemVm> Tap(VmHost host, HelpItemType type)
    {
        await host.Ioc.Resolve<INavigationService>().Navigate<HelpViewModel>();
        // Exactly one group may hold an item of the type, otherwise Single throws.
        var group = host.Last<HelpViewModel>().HelpItems.Single(g => g.Items.Any(i => i.Type == type));
        var item = group.Items.Single(i => i.Type == type);
        group.SelectItemCommand.Execute(item);
        return item;
    }

    [Fact]
    public async Task The_faq_lists_the_questions_and_opens_an_answer()
    {
        var host = await JobServer.StartAsync();
        // Registered before navigating, so the help screens resolve the fake.
        host.Replace<ILauncher>();
        await Tap(host, HelpItemType.Faq);
        var faq = host.Last<HelpFaqViewModel>();
        // The FAQ loads asynchronously; four questions mean the list has arrived.
        await VmHost.Until(() => faq.Items?.Count == 4);

        faq.GoToItemDetailsCommand.Execute(faq.Items![2]);

        Assert.StartsWith("Выберите купон в корзине", host.Last<HelpFaqDetailsViewModel>().Item.Answer);
    }

    [Fact]
    public async Task The_terms_show_the_loyalty_rules()
    {
        var host = await JobServer.StartAsync();
        host.Replace<ILauncher>();
        await Tap(host, HelpItemType.Terms);
        var terms = host.Last<HelpTermsViewModel>();

        await VmHost.Until(() => terms.TermsText != null);
        Assert.StartsWith("Правила программы лояльности\nУчастником программы", terms.TermsText);
    }

    [Fact]
    public async Task A_call_opens_after_the_confirmation_and_a_chat_at_once()
    {
        var host = await JobServer.StartAsync();
        var launcher = host.Replace<ILauncher>().On(nameof(ILauncher.CanLaunchUrl), _ => true);
        // Acts like a user pressing confirm: the fourth argument is run as the confirm callback
        // and the dialog reports true.
        host.Dialogs.On("TwoButtons", args => { ((Action)args[3]!)(); return true; });

        var phone = await Tap(host, HelpItemType.Phone);
        var telegram = await Tap(host, HelpItemType.Telegram);

        // The confirmation text is read from the latest TwoButtons call and is expected to contain
        // 1234.
        Assert.Contains("1234", (string)host.Dialogs.Args("TwoButtons")[0]!);
        // The launches must follow the tap order: the phone link, opened through the dialog's
        // callback, then the chat link.
        Assert.Equal(new[] { phone.Link, telegram.Link }, launcher.Calls.Where(c => c.Method == nameof(ILauncher.LaunchUrl)).Select(c => c.Args[0]));
    }
}
