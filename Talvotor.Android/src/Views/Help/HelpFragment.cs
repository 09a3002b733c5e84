/*
 * Pushed tab page for the help screen that only supplies its layout.
 */
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Help;

namespace Talvotor.Android.Views.Help;

public class HelpFragment : BaseTabPushFragment<HelpViewModel>
{
    public HelpFragment() : base(Resource.Layout.fragment_help) { }
}
