/*
 * Question and answer pair passed from the FAQ list to its details screen.
 */
namespace Talvotor.Core.ViewModels.Help.Faq.Items
{
    public class HelpFaqItemVm
    {
        public string Question { get; set; }
        public string Answer { get; set; }
    }
}
