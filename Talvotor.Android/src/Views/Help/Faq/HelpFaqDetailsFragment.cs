/*
 * Pushed tab page for FAQ details that only supplies its layout to the base fragment.
 */
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Help.FaqDetails;

namespace Talvotor.Android.Views.Help.Faq;

public class HelpFaqDetailsFragment : BaseTabPushFragment<HelpFaqDetailsViewModel>
{
    public HelpFaqDetailsFragment() : base(Resource.Layout.fragment_help_faq_details) { }
}
