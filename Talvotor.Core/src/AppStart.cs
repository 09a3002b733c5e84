/*
 * Picks the first screen at launch: onboarding if it has not been shown, phone sign-in if no
 * customer token is stored, and the main screen otherwise. On Android a non-null hint skips all
 * three.
 */
using System.Threading.Tasks;
using Talvotor.Core.ViewModels;
using Talvotor.Core.ViewModels.Cabinet.Enter;
using Talvotor.Core.ViewModels.Onboarding;
using Microsoft.Maui.Devices;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Talvotor.Core
{
    public class AppStart : MvxAppStart
    {
        public AppStart(IMvxApplication application, IMvxNavigationService navigationService)
            : base(application, navigationService)
        {
        }

        protected override async Task NavigateToFirstViewModel(object hint = null)
        {
            if (DeviceInfo.Platform == DevicePlatform.Android && hint is not null)
            {
                return;
            }

            // Order matters: a user with a stored token who has not seen onboarding still gets
            // onboarding first.
            if (!AppSettings.OnboardingShown)
            {
                await NavigationService.Navigate<OnboardingViewModel>();
            }
            else if (string.IsNullOrWhiteSpace(AppSettings.CustomerToken))
            {
                await NavigationService.Navigate<ByPhoneEnterViewModel>();
            }
            else
            {
                await NavigationService.Navigate<MainViewModel>();
            }
        }
    }
}
