/*
 * Shows the list of FAQ entries. Initialize loads them from the help service into Items, and a
 * command opens a details screen for the chosen entry. IsLoading is set for the whole load, errors
 * go to OnException, and finally clears the flag.
 */
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Talvotor.Core.Localization.Help;
using Talvotor.Core.Services.Help;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Help.Faq.Items;
using Talvotor.Core.ViewModels.Help.FaqDetails;

namespace Talvotor.Core.ViewModels.Help.Faq
{
    public class HelpFaqViewModel : BaseViewModel
    {
        private MvxObservableCollection<HelpFaqItemVm> _items;

        public IMvxCommand<HelpFaqItemVm> GoToItemDetailsCommand { get; private set; }

        public MvxObservableCollection<HelpFaqItemVm> Items
        {
            get => _items;
            private set => SetProperty(ref _items, value);
        }

        /// <summary>
        /// Resolved in a field initialiser, before the constructor body runs, so the service must
        /// be registered before this screen is created.
        /// </summary>
        private readonly IHelpVmService _helpVmService = Mvx.IoCProvider.Resolve<IHelpVmService>();

        //Constructor
        public HelpFaqViewModel()
        {
            Title = HelpResources.FaqTitle;

            InitializeCommands();
        }

        public override Task Initialize()
        {
            return LoadItems();
        }

        private void InitializeCommands()
        {
            GoToItemDetailsCommand = new MvxCommand<HelpFaqItemVm>(item =>
            {
                // The tapped entry is the navigation parameter, which HelpFaqDetailsViewModel
                // receives in Prepare.
                NavigationService.Navigate<HelpFaqDetailsViewModel, HelpFaqItemVm>(item);
            });
        }

        private async Task LoadItems()
        {
            IsLoading = true;

            try
            {
                var itemsTask = _helpVmService.GetFaqItems(OnUnbindCTS);
                var result = await itemsTask;

                // A null result keeps the previous Items, which is null before the first
                // successful load.
                if (result != null)
                    Items = new MvxObservableCollection<HelpFaqItemVm>(result);
            }
            catch (System.Exception ex)
            {
                // The exception is not rethrown, so Initialize completes normally and Items keeps
                // its earlier value.
                OnException(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }
    }
}
