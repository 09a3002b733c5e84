/*
 * Pushed tab page for the FAQ list that only supplies its layout.
 */
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Help.Faq;

namespace Talvotor.Android.Views.Help.Faq;

public class HelpFaqFragment : BaseTabPushFragment<HelpFaqViewModel>
{
    public HelpFaqFragment() : base(Resource.Layout.fragment_help_faq) { }
}
