/*
 * Entry screen that offers signing in by phone, registering, or skipping. Each text property looks
 * up its resource string by key in AppSettings.SettingsCulture on every read, so a culture change
 * shows up on the next read. The phone and register commands open their screens, and skip pops the
 * navigation stack back to its root through a presentation hint. Commands are created lazily on
 * first access and then reused.
 */
using Talvotor.Core.Localization.Cabinet;
using Talvotor.Core.ViewModels.Base;
using MvvmCross.Commands;

namespace Talvotor.Core.ViewModels.Cabinet
{
    public class MainEnterViewModel : BaseViewModel
    {
        public MainEnterViewModel()
        {
        }

        public string BonusProgramText => CabinetResources.ResourceManager.GetString("BonusProgram", AppSettings.SettingsCulture);

        public string ByPhoneNumberText => CabinetResources.ResourceManager.GetString("ByPhoneNumber", AppSettings.SettingsCulture);

        /// <summary>
        /// The looked-up text is upper-cased before display.
        /// </summary>
        public string OrText => CabinetResources.ResourceManager.GetString("Or", AppSettings.SettingsCulture).ToUpper();

        public string RegisterText => CabinetResources.ResourceManager.GetString("Register", AppSettings.SettingsCulture);

        public string SkipButtonText => Localization.CommonResources.ResourceManager.GetString("Skip", AppSettings.SettingsCulture);

        private MvxCommand _byPhoneNumberCommand;
        public MvxCommand ByPhoneNumberCommand => _byPhoneNumberCommand ??= new MvxCommand(OnPhoneExecute);

        private void OnPhoneExecute()
        {
            NavigationService.Navigate<Enter.ByPhoneEnterViewModel>();
        }

        private MvxCommand _registerCommand;
        public MvxCommand RegisterCommand => _registerCommand ??= new MvxCommand(OnRegisterExecute);

        private void OnRegisterExecute()
        {
            NavigationService.Navigate<Register.RegisterViewModel>();
        }

        private MvxCommand _skipCommand;
        public MvxCommand SkipCommand => _skipCommand ??= new MvxCommand(OnSkipExecute);

        private void OnSkipExecute()
        {
            NavigationService.ChangePresentation(new Model.Navigation.Hints.PopToRootPresentationHint(this));
        }
    }
}
