/*
 * Loads the terms text from the help service when the screen initialises and exposes it as
 * TermsText. IsLoading is set for the whole load, any exception goes to OnException without being
 * rethrown, and finally always clears the flag.
 */
using System.Threading.Tasks;
using MvvmCross;
using Talvotor.Core.Localization.Help;
using Talvotor.Core.Services.Help;
using Talvotor.Core.ViewModels.Base;

namespace Talvotor.Core.ViewModels.Help.Terms
{
    public class HelpTermsViewModel : BaseViewModel
    {
        private string _termsText;
        public string TermsText
        {
            get => _termsText;
            private set => SetProperty(ref _termsText, value);
        }

        private readonly IHelpVmService _helpVmService = Mvx.IoCProvider.Resolve<IHelpVmService>();

        //Constructor
        public HelpTermsViewModel()
        {
            Title = HelpResources.TermsTitle;
        }

        public override Task Initialize()
        {
            return LoadTerms();
        }

        private async Task LoadTerms()
        {
            IsLoading = true;

            try
            {
                // If the call fails, TermsText keeps its previous value, which is null on the
                // first load.
                TermsText = await _helpVmService.GetTerms(OnUnbindCTS);
            }
            catch (System.Exception ex)
            {
                OnException(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }
    }
}
