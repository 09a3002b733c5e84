/*
 * Pushed tab page for the help terms that only supplies its layout.
 */
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Help.Terms;

namespace Talvotor.Android.Views.Help;

public class HelpTermsFragment : BaseTabPushFragment<HelpTermsViewModel>
{
    public HelpTermsFragment() : base(Resource.Layout.fragment_help_terms) { }
}
