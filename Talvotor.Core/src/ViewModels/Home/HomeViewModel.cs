/*
 * Drives the home screen. Background initialization loads customer info, the first page of offers
 * and the app settings concurrently, then may show a one-time feedback prompt. Offers are fetched
 * in pages of OffersLoadCount, and LoadMoreCommand appends each page to OfferItems while
 * CanLoadMore is true. Customer info sets Bonuses and the wheel-of-fortune countdown. It is
 * reloaded by ReloadCommand, by a messenger request, and when the login state has changed between
 * appearances. The other commands navigate to login, QR, profile, notifications, offer details,
 * the wheel (onboarding first) and the code scanner (after a camera permission check), and
 * ViewDestroy releases the timer and the subscription.
 */
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.Devices;
using Talvotor.Core.Extensions;
using Talvotor.Core.Localization;
using Talvotor.Core.Localization.CodeScanner;
using Talvotor.Core.Localization.Home;
using Talvotor.Core.Messages.Home;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Model.Navigation.Hints;
using Talvotor.Core.Services;
using Talvotor.Core.Services.Cabinet;
using Talvotor.Core.Services.Offers;
using Talvotor.Core.Services.Settings;
using Talvotor.Core.Services.UserDialogs;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Cabinet;
using Talvotor.Core.ViewModels.Catalogue;
using Talvotor.Core.ViewModels.CodeScanner;
using Talvotor.Core.ViewModels.Notifications;
using Talvotor.Core.ViewModels.OfferDetails;
using Talvotor.Core.ViewModels.Offers.Items;
using Talvotor.Core.ViewModels.QR;
using Talvotor.Core.ViewModels.WheelOfFortune.Onboarding;
using Talvotor.Core.ViewModels.WheelOfFortune.Wheel;
using Talvotor.API.Models.Cabinet;

namespace Talvotor.Core.ViewModels.Home
{
    public class HomeViewModel : CatalogueSearchViewModel, IIncrementalLoadingViewModel, IWheelOfFortuneTimerViewModel
    {
        /// <summary>
        /// Page size for every offer request; a page shorter than this is treated as the last one.
        /// </summary>
        private const int OffersLoadCount = 20;
        /// <summary>
        /// The update dialog appears once every this many detected updates, counted through
        /// AppSettings.NewUpdateShowsCount.
        /// </summary>
        private const int CheckNewVersionCount = 5;
        /// <summary>
        /// Held so the customer-info subscription stays alive; MvvmCross messenger subscriptions
        /// last only as long as their token and end when it is disposed in ViewDestroy.
        /// </summary>
        private MvxSubscriptionToken _updateCustomerInfoToken;
        private IOffersVmService _offersVmService;
        private ICabinetVmService _cabinetVmServie;
        private ISystemService _systemService;
        private IAppSettingsVmService _settingsVmService;
        private MvxObservableCollection<OfferItemVm> _offerItems;
        private bool _isReloading;
        private string _bonuses;
        private bool _canLoadMore;
        private bool _loadingMore;
        /// <summary>
        /// Login state seen at the last appearance; ViewAppearing compares it with IsLoggedIn to
        /// notice a login or logout that happened elsewhere.
        /// </summary>
        private bool _isLoggedIn;

        public IMvxCommand LoginCommand { get; private set; }
        public IMvxCommand QrCommand { get; private set; }
        public IMvxCommand<OfferItemVm> GoToOfferDetailsCommand { get; private set; }
        public IMvxCommand LoadMoreCommand { get; private set; }
        public IMvxCommand GoToProfileCommand { get; private set; }
        public IMvxCommand GoToNotificationsCommand { get; private set; }
        public IMvxCommand GoToCodeScannerCommand { get; private set; }
        public IMvxCommand ReloadCommand { get; private set; }
        public IMvxCommand ToWheelOfFortuneCommand { get; init; }

        public MvxObservableCollection<OfferItemVm> OfferItems
        {
            get
            {
                return _offerItems;
            }

            set
            {
                SetProperty(ref _offerItems, value);
            }
        }

        public bool IsReloading
        {
            get
            {
                return _isReloading;
            }

            set
            {
                SetProperty(ref _isReloading, value);
            }
        }

        public string Bonuses
        {
            get
            {
                return _bonuses;
            }

            private set
            {
                SetProperty(ref _bonuses, value);
            }
        }

        public bool CanLoadMore
        {
            get
            {
                return _canLoadMore;
            }

            set
            {
                SetProperty(ref _canLoadMore, value);
            }
        }

        public bool LoadingMore
        {
            get
            {
                return _loadingMore;
            }

            set
            {
                SetProperty(ref _loadingMore, value);
            }
        }

        /// <summary>
        /// Recomputed from the stored customer token on every read and raises no change
        /// notification.
        /// </summary>
        public bool IsLoggedIn => !string.IsNullOrWhiteSpace(AppSettings.CustomerToken);

        public WheelOfFortuneTimer WheelOfFortuneTimer { get; init; }

        public HomeViewModel()
            : base()
        {
            _offersVmService = Mvx.IoCProvider.Resolve<IOffersVmService>();
            _cabinetVmServie = Mvx.IoCProvider.Resolve<ICabinetVmService>();
            _systemService = Mvx.IoCProvider.Resolve<ISystemService>();
            _settingsVmService = Mvx.IoCProvider.Resolve<IAppSettingsVmService>();
            _isLoggedIn = IsLoggedIn;
            WheelOfFortuneTimer = new WheelOfFortuneTimer();

            LoginCommand = new MvxCommand(() =>
            {
                NavigationService.ChangePresentation(new LoginPresentationHint());
            });

            QrCommand = new MvxCommand(() =>
            {
                NavigationService.Navigate<QrViewModel>();
            });

            // Disabled while CanLoadMore is false, so no request is sent once the last page has
            // been reached.
            LoadMoreCommand = new MvxAsyncCommand(LoadMoreOffers, () => CanLoadMore);

            GoToProfileCommand = new MvxAsyncCommand(async () =>
            {
                await NavigationService.Navigate<FullProfileViewModel>();
            });

            GoToOfferDetailsCommand = new MvxAsyncCommand<OfferItemVm>(async (OfferItemVm offerItem) =>
            {
                await NavigationService.Navigate<OfferDetailsViewModel, IMvxBundle>(new OfferBundle(offerItem));
            });

            GoToNotificationsCommand = new MvxAsyncCommand(async () =>
            {
                await NavigationService.Navigate<NotificationsViewModel>();
            });

            ToWheelOfFortuneCommand = new MvxAsyncCommand(async () =>
            {
                // The completion flag is read at each execution, so a user who has not finished
                // onboarding is sent there instead of to the wheel.
                if (AppSettings.WheelOfFortuneOnboardingCompleted)
                {
                    await NavigationService.Navigate<WheelOfFortuneViewModel>();
                }
                else
                {
                    await NavigationService.Navigate<WheelOfFortuneOnboardingViewModel>();
                }
            });

            GoToCodeScannerCommand = new MvxAsyncCommand(async () =>
            {
                // The same camera usage text is used for every refusal alert below.
                var usageDescription = CodeScannerResources.CameraUsageDescription;
                var status = await Permissions.CheckStatusAsync<Permissions.Camera>();
                // Granted goes straight to the scanner. Denied or Restricted shows the alert and
                // stops on iOS; on other platforms it falls through to a new request, showing the
                // alert first when a rationale is wanted. Unknown and Disabled go to the request
                // directly, and any other status shows the alert and stops.
                switch (status)
                {
                    case PermissionStatus.Granted:
                        await NavigationService.Navigate<CodeScannerViewModel>();
                        return;

                    case PermissionStatus.Denied:
                    case PermissionStatus.Restricted:
                        if (DeviceInfo.Platform == DevicePlatform.iOS)
                        {
                            await UserDialogs.Alert(usageDescription);
                            return;
                        }

                        if (Permissions.ShouldShowRationale<Permissions.Camera>())
                            await UserDialogs.Alert(usageDescription);
                        break;

                    case PermissionStatus.Unknown:
                    case PermissionStatus.Disabled:
                        break;

                    default:
                        await UserDialogs.Alert(usageDescription);
                        return;
                }

                // Reached only from the cases that break out of the switch; if the user still
                // refuses, the alert explains why the camera is needed.
                status = await Permissions.RequestAsync<Permissions.Camera>();

                if (status != PermissionStatus.Granted)
                {
                    await UserDialogs.Alert(usageDescription);
                    return;
                }

                await NavigationService.Navigate<CodeScannerViewModel>();
            });

            ReloadCommand = new MvxAsyncCommand(async () =>
            {
                // IsReloading drives the refresh indicator and is cleared only after the customer
                // info load has finished.
                IsReloading = true;
                await LoadCustomerInfo();
                IsReloading = false;
            });

            // Other screens request a customer-info refresh through this message; the load runs on
            // a thread-pool task so the publisher is not held up, and IsLoading brackets it.
            _updateCustomerInfoToken = Messenger.Subscribe<CustomerInfoUpdateRequestedMessage>((_) =>
            {
                Task.Run(async () =>
                {
                    IsLoading = true;
                    await LoadCustomerInfo();
                    IsLoading = false;
                });
            });
        }

        protected override async Task BackgroundInitialize()
        {
            IsLoading = true;

            // The three loads do not depend on each other and run together; the feedback check
            // waits until all of them complete, and IsLoading covers the whole span.
            await Task.WhenAll(
                LoadCustomerInfo(),
                LoadOffers(),
                LoadAppSettings()
            );

            // ShowUserFeedbackDialog sets IsShowedUserFeedbackDialog, so this prompt appears only
            // on the first start after an order has been made.
            if (AppSettings.IsDoneFirstOrder && !AppSettings.IsShowedUserFeedbackDialog)
            {
                ShowUserFeedbackDialog();
            }

            IsLoading = false;
        }

        private async Task LoadCustomerInfo()
        {
            // A guest has no customer info, so Bonuses and the countdown are left untouched.
            if (string.IsNullOrEmpty(AppSettings.CustomerToken))
            {
                return; 
            }

            var data = await _cabinetVmServie.Info(OnUnbindCTS);
            // The running countdown is stopped before it may be restarted from fresh data, so an
            // outdated countdown does not keep going.
            WheelOfFortuneTimer.StopCountdown();

            // The property pattern also fails when data is null. The countdown starts only when
            // the wheel is blocked and the next allowed time is still ahead; a next time already
            // in the past leaves it stopped.
            if (data is CustomerInfo { WheelIsAllowed: false, WheelNextAllowedRequestTime: var nextAllowedRequestTime }
                && nextAllowedRequestTime > DateTime.Now)
                
            {
                WheelOfFortuneTimer.StartWheelOfFortuneCountdown(nextAllowedRequestTime);
            }

            // If data or its Bonuses is null, the previous value is kept instead of being cleared.
            Bonuses = data?.Bonuses ?? Bonuses;
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();

            // The login state changed while the screen was hidden; only a login triggers a
            // background reload, while a logout just updates the cached flag.
            if (_isLoggedIn != IsLoggedIn)
            {
                _isLoggedIn = IsLoggedIn;

                if (IsLoggedIn)
                    Task.Run(LoadCustomerInfo);
            }
        }

        private async Task LoadAppSettings()
        {
            var appData = await _settingsVmService.GetAppSettings();
            // When no settings come back, both the icon check and the update check are skipped for
            // this run.
            if (appData is null)
                return;

            // The icon switch runs on the main thread, and the stored version is updated at once
            // so the same icon version is not applied again on a later start.
            if (AppSettings.IconVersion != appData.IconVersion)
            {
                InvokeOnMainThread(() =>
                {
                    _systemService.UpdateAppIcon(appData.IconVersion);
                });
                AppSettings.IconVersion = appData.IconVersion;
            }

            if (_systemService.CheckUpdateAppData(appData))
            {
                // The counter starts at 0, so values 0, 5 and 10 show the dialog while 1 to 4 and
                // 6 to 9 do not; it advances only while an update is detected.
                if (AppSettings.NewUpdateShowsCount % CheckNewVersionCount == 0)
                {
                    ShowUserUpdateAppDialog();
                }
                AppSettings.NewUpdateShowsCount++;
            }
        }

        private async Task LoadOffers()
        {
            // Requests page 1 with no filters, so the result replaces any list loaded earlier.
            var offers = await _offersVmService.GetOfferItems(1, OffersLoadCount, null, null, null, OnUnbindCTS);
            // A full page suggests more may follow. For example, 20 returned gives true, while 13
            // returned or a null result gives false.
            CanLoadMore = offers != null && offers.Count >= OffersLoadCount;

            if (offers != null)
            {
                // The new collection is assigned on the main thread because views bind to
                // OfferItems; a null result leaves the current list in place.
                await this.InvokeOnMainThreadAsync(() =>
                {
                    OfferItems = new MvxObservableCollection<OfferItemVm>(offers);
                });
            }
        }

        private async Task LoadMoreOffers()
        {
            LoadingMore = true;

            try
            {
                // The next page number comes from the items already loaded: 40 items give 40 / 20
                // + 1 = 3, and 45 items still give page 3 through integer division.
                var offers = await _offersVmService.GetOfferItems((OfferItems.Count / OffersLoadCount) + 1, OffersLoadCount, null, null, null, OnUnbindCTS);

                if (offers != null)
                {
                    InvokeOnMainThread(() =>
                    {
                        // The end-of-list flag and the appended items are set together on the main
                        // thread; a short page ends further loading.
                        _canLoadMore = offers.Count >= OffersLoadCount;
                        OfferItems.AddRange(offers);
                    });
                }
                else
                {
                    _canLoadMore = false;
                }
            }
            catch (Exception ex)
            {
                // Errors go to the base handler, and the finally block still clears both loading
                // flags.
                OnException(ex);
            }
            finally
            {
                IsLoading = false;
                LoadingMore = false;
            }
        }

        private void ShowUserUpdateAppDialog()
        {
            // The positive slot carries No and does nothing, the negative slot opens the store
            // page, and the last argument sets where the positive button sits on each platform.
            UserDialogs.TwoButtons(
                            CommonResources.NewUpdateReleased,
                            positiveDialogButtonText: CommonResources.No,
                            negativeDialogButtonText: CommonResources.GoToMarket,
                            delegate { },
                            delegate { ShowAppUpdate(); },
                            PositiveButtonLocation.AndroidRightIosLeft);
        }

        private void ShowAppUpdate()
        {
            // Any failure opening the store page is swallowed, so the button callback just
            // returns.
            try
            {
                UserDialogs.OpenAppMarketPage();
            }
            catch (Exception)
            {
            }
        }

        private void ShowUserFeedbackDialog()
        {
            // Yes leads to the review request; No leads to a second prompt that offers to email
            // support.
            UserDialogs.TwoButtons(
                            text: HomeResources.DoYouLikeTalvotorQuestion,
                            positiveDialogButtonText: CommonResources.Yes,
                            negativeDialogButtonText: CommonResources.No,
                            ShowRequestReview,
                            ShowUserWriteToSupportDialog);

            // Set right after the dialog is requested; none of the button callbacks touch it, so
            // it does not depend on the answer.
            AppSettings.IsShowedUserFeedbackDialog = true;
        }

        private void ShowRequestReview()
        {
            try
            {
                UserDialogs.RequestReview();
            }
            catch (Exception)
            {
            }
        }

        private void ShowUserWriteToSupportDialog()
        {
            // Only Yes does anything: it opens the mail composer, while No closes the prompt.
            UserDialogs.TwoButtons(
                text: HomeResources.DoYouWantWriteToSupportQuestion,
                positiveDialogButtonText: CommonResources.Yes,
                negativeDialogButtonText: CommonResources.No,
                async () => await UserWriteEmailToSupport(),
                delegate { });
        }

        private async Task UserWriteEmailToSupport()
        {
            // The surname is appended only when present, giving "Name Surname"; the subject then
            // adds the phone after two spaces.
            var usersName = AppSettings.UsersName;

            if (!AppSettings.UsersSurname.IsNullOrEmpty())
            {
                usersName = $"{usersName} {AppSettings.UsersSurname}";
            }

            var message = new EmailMessage
            {
                Subject = $"{usersName}  {AppSettings.UsersPhone}",
                To = new List<string> { "appfeedback@store.example" }
            };

            try
            {
                // Compose failures are swallowed, so the dialog callback finishes quietly.
                await Email.ComposeAsync(message);
            }
            catch (Exception)
            {
            }
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // The timer and the subscription are released only when viewFinishing is true, and are
            // kept alive otherwise.
            if (viewFinishing)
            {
                WheelOfFortuneTimer.Dispose();
                _updateCustomerInfoToken?.Dispose();
            }

            base.ViewDestroy(viewFinishing);
        }
    }
}
