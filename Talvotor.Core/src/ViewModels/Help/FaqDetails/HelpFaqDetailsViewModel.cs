/*
 * Holds the FAQ entry handed over by navigation so the details view can show its question and
 * answer. Item stays null until Prepare stores the parameter.
 */
using MvvmCross.ViewModels;
using Talvotor.Core.Localization.Help;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Help.Faq.Items;

namespace Talvotor.Core.ViewModels.Help.FaqDetails
{
    public class HelpFaqDetailsViewModel : BaseViewModel, IMvxViewModel<HelpFaqItemVm>
    {
        private HelpFaqItemVm _item;
        public HelpFaqItemVm Item => _item;

        //Constructor
        public HelpFaqDetailsViewModel()
        {
            Title = HelpResources.FaDetailsTitle;
        }

        public void Prepare(HelpFaqItemVm parameter)
        {
            _item = parameter;
        }
    }
}
