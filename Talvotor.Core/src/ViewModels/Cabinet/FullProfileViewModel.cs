/*
 * A profile form that loads the signed-in customer's record, copies it into AppSettings and the
 * bound fields, and saves edits back through the cabinet service. Initialize first disables Next,
 * then loads; guests skip the request and get an empty form. Every field setter re-runs
 * CheckNextEnabled, so Next follows the form state. OnNextExecute writes the fields to AppSettings
 * before any request, because Edit reads them from there. It then either starts phone
 * confirmation, when the phone digits differ from those loaded, or saves and closes. The other
 * commands navigate to related screens, and logout and successful deletion both end in the
 * LoginPresentationHint presentation change.
 */
using Talvotor.Core.Attributes;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Model.Navigation.Hints;
using Talvotor.Core.Services.Cabinet;
using Talvotor.Core.Services.Customer;
using Talvotor.Core.ValueConverters;
using Talvotor.Core.Extensions;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Talvotor.Core.Enums;
using Talvotor.Core.Localization;
using Talvotor.Core.Localization.Cabinet;
using Talvotor.Core.Localization.Help;
using Talvotor.Core.Localization.Achievements;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Help;
using Talvotor.Core.ViewModels.Achievements;
using Talvotor.Core.Services.UserDialogs;

namespace Talvotor.Core.ViewModels.Cabinet
{
    /// <summary>
    /// Opened by the "profile" deeplink; Prepare ignores the bundle.
    /// </summary>
    [Deeplink("profile")]
    public sealed class FullProfileViewModel : NextViewModel, IMvxViewModel<DeeplinkBundle>
    {
        private readonly ICustomerVmService _customerService;

        /// <summary>
        /// Digits of the phone loaded from the server. It stays null for guests, so a guest's
        /// entered phone compares as changed in OnNextExecute unless its digits come out null.
        /// </summary>
        private string _oldPhone;
        private string _name;
        private string _surname;
        private string _email;
        private string _birthdateText;
        private string _phoneNumber;

        /// <summary>
        /// DefaultBithday marks "no birthdate entered". OnNextExecute writes the birthdate to
        /// AppSettings only when it differs from this value.
        /// </summary>
        private DateTime _birthdate = DefaultBithday;
        /// <summary>
        /// No bindable property exposes this flag, and only the PhoneNumber setter updates it, so
        /// it always reflects the last phone value set.
        /// </summary>
        private bool _phoneValid = true;
        /// <summary>
        /// Nothing in this class computes email validity; it changes only through the EmailValid
        /// setter, which the view is expected to call.
        /// </summary>
        private bool _emailValid = true;

        /// <summary>
        /// GenderText holds one of these display strings, and OnNextExecute turns it back into a
        /// char through GenderValueConverter.
        /// </summary>
        private List<string> _genderList = new List<string>()
        {
            CabinetResources.Male,
            CabinetResources.Female
        };
        private IMvxCommand _authCommand;
        private IMvxCommand _notificationsCommand;
        private IMvxCommand _helpCommand;
        private IMvxCommand _goToAchievementsCommand;

        public FullProfileViewModel(ICustomerVmService customerService)
        {
            Title = CabinetResources.Profile;
            _customerService = customerService;
        }

        public void Prepare(DeeplinkBundle parameter)
        {
        }

        /// <summary>
        /// Raised only by LoadContent, after a non-null record has been copied into every field and
        /// before the final CheckNextEnabled, so subscribers see the loaded values.
        /// </summary>
        public event EventHandler DataLoaded;

        public string NamePlaceholder => CabinetResources.NameRequired;

        public string SurnamePlaceholder => CabinetResources.Surname;

        public string BirthdatePlaceholder => CabinetResources.BirthdateRequired;

        public string GenderPlaceholder => CabinetResources.GenderRequired;

        public string EmailPlaceholder => CabinetResources.Email;

        public string PhonePlaceholder => CabinetResources.PhoneRequired;

        public string Choose => CommonResources.Choose;

        public string Settings => CabinetResources.Settings;

        public string Notifications => CabinetResources.Notifications;

        public string LogoutProfile => CabinetResources.LogoutProfile;

        public string Logout => CabinetResources.Logout;

        public string Cancel => CommonResources.Cancel;

        public string AuthBnTitle => CabinetResources.PerformAuth;

        public string AuthText => CabinetResources.AuthRequiredForFullAccess;

        public string DeleteProfileTitle => CabinetResources.DeleteProfile;

        public string Help => HelpResources.Title;

        public string Achievements => AchievementsResources.Title;

        #region Properties

        public string Name
        {
            get => _name;
            set
            {
                SetProperty(ref _name, value);
                CheckNextEnabled();
            }
        }

        public string Surname
        {
            get => _surname;
            set
            {
                SetProperty(ref _surname, value);
                CheckNextEnabled();
            }
        }

        public string Email
        {
            get => _email;
            set
            {
                SetProperty(ref _email, value);
                CheckNextEnabled();
            }
        }

        public string BirthdateText
        {
            get => _birthdateText;
            set
            {
                SetProperty(ref _birthdateText, value);
                CheckNextEnabled();
            }
        }

        public DateTime Birthdate
        {
            get => _birthdate;
            set
            {
                // Only BirthdateText raises a change notification here, because this field is
                // assigned directly. Its setter also runs CheckNextEnabled, so the call below
                // repeats that check.
                _birthdate = value;
                BirthdateText = value.DateToString();
                CheckNextEnabled();
            }
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set
            {
                SetProperty(ref _phoneNumber, value);

                if (!string.IsNullOrEmpty(_phoneNumber))
                {
                    // As on the other phone screens, the phone is valid when it is longer than 18
                    // characters or has at least 11 digits, e.g. "+ 7 (912) 345-67-89". An empty value
                    // counts as valid here, but CheckNextEnabled still requires a non-empty phone.
                    if (!(_phoneNumber?.Length > 18 || _phoneNumber?.AllNumbersFromString()?.Length >= 11))
                    {
                        _phoneValid = false;
                    }
                    else
                    {
                        _phoneValid = true;
                    }
                }
                else
                {
                    _phoneValid = true;
                }

                // After OnPhoneEditExecute prefills "+ 7", the value is 3 characters long with 1
                // digit, so _phoneValid is false and Next stays off until a full number is typed.
                CheckNextEnabled();
            }
        }

        public bool EmailValid
        {
            get => _emailValid;
            set
            {
                SetProperty(ref _emailValid, value);
                CheckNextEnabled();
            }
        }

        #endregion

        /// <summary>
        /// Each command is built on first access and cached in its field, so bindings always get
        /// the same instance.
        /// </summary>
        public IMvxCommand AuthCommand => _authCommand ??= new MvxAsyncCommand(OnAuthExecute);

        public IMvxCommand NotificationsCommand => _notificationsCommand ??= new MvxAsyncCommand(OnNotifications);

        public IMvxCommand HelpCommand => _helpCommand ??= new MvxAsyncCommand(OnHelp);

        public IMvxCommand GoToAchievementsCommand => _goToAchievementsCommand ??= new MvxAsyncCommand(OnGoToAchievements);

        private async Task OnAuthExecute()
        {
            // Sign-in uses the same LoginPresentationHint as logout; the presentation change
            // decides where the user lands.
            await NavigationService.ChangePresentation(new LoginPresentationHint());
        }

        private async Task OnNotifications()
        {
            await NavigationService.Navigate<ViewModels.Notifications.NotificationsViewModel>();
        }

        private async Task OnHelp()
        {
            await NavigationService.Navigate<HelpViewModel>();
        }

        private async Task OnGoToAchievements()
        {
            await NavigationService.Navigate<AchievementsViewModel>();
        }

        /// <summary>
        /// Only name, a non-empty valid phone and a valid email gate Next; surname, birthdate and
        /// gender are optional.
        /// </summary>
        private void CheckNextEnabled()
        {
            // Example: Name "Ann", PhoneNumber "+ 7 (912) 345-67-89" and EmailValid true enable
            // Next. An empty Name disables it even when every other field is valid.
            if (!string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(PhoneNumber) && _phoneValid && EmailValid)
            {
                NextEnabled = true;
            }
            else
            {
                NextEnabled = false;
            }
        }

        public List<string> GenderList
        {
            get => _genderList;
            set => SetProperty(ref _genderList, value);
        }

        private string _genderText;
        public string GenderText
        {
            get => _genderText;
            set
            {
                SetProperty(ref _genderText, value);
                CheckNextEnabled();
            }
        }

        /// <summary>
        /// True whenever a non-empty customer token is stored. LoadContent uses it to decide
        /// whether to request the profile at all.
        /// </summary>
        public bool Authorized
        {
            get
            {
                if (!string.IsNullOrEmpty(AppSettings.CustomerToken))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private ICabinetVmService _cabinetVmService;
        /// <summary>
        /// Resolved from the IoC container on first use and then cached. _customerService, by
        /// contrast, comes from the constructor.
        /// </summary>
        protected ICabinetVmService CabinetVmService => _cabinetVmService ??= Mvx.IoCProvider.Resolve<ICabinetVmService>();

        private MvxCommand _settingsCommand;
        public MvxCommand SettingsCommand => _settingsCommand ??= new MvxCommand(OnSettingsExecute);

        private void OnSettingsExecute()
        {
            // The navigation task is not awaited, so the command returns before navigation
            // completes.
            NavigationService.Navigate<SettingsViewModel>();
        }

        private MvxCommand _logoutCommand;
        public MvxCommand LogoutCommand => _logoutCommand ??= new MvxCommand(LogoutExecute);

        private void LogoutExecute()
        {
            // ConfirmLogout is passed as the dialog's callback; this method only shows the dialog
            // and does not log out itself.
            Mvx.IoCProvider.Resolve<IUserDialogs>().TwoButtons(LogoutProfile, Logout, Cancel, ConfirmLogout);
        }

        private void ConfirmLogout()
        {
            // Logging out here consists only of this presentation change. DeleteProfileCommand
            // reuses it after a successful deletion.
            NavigationService.ChangePresentation(new LoginPresentationHint());
        }

        /// <summary>
        /// All fields go to AppSettings before any request. If the phone digits differ from the
        /// loaded ones, a code is sent and the code screen opens with no Edit call here. Otherwise
        /// the profile is saved and the screen closes, whatever Edit returns.
        /// </summary>
        protected override async void OnNextExecute()
        {
            IsLoading = true;

            AppSettings.UsersName = Name;
            AppSettings.UsersSurname = Surname;
            // A birthdate equal to DefaultBithday, including a real choice of that date, is
            // treated as not entered. In that case the value already in AppSettings is kept.
            if (Birthdate != DefaultBithday)
            {
                AppSettings.UsersBirthdate = new BirthdateValueConverter().Convert(Birthdate);
            }
            AppSettings.UsersGender = new GenderValueConverter().ConvertToChar(GenderText);
            AppSettings.UsersEmail = Email;

            // Stored as digits only, so it compares directly with _oldPhone.
            AppSettings.UsersPhone = PhoneNumber.AllNumbersFromString();

            if (_oldPhone != AppSettings.UsersPhone)
            {
                // If the code is not sent, the screen stays open. The new values remain in
                // AppSettings, and no Edit call is made.
                var sent = await CabinetVmService.RegCodeSend(AppSettings.UsersPhone.AllNumbersFromString(), OnUnbindCTS);

                if (sent)
                {
                    await NavigationService.Navigate<Enter.CodeEnterViewModel, PhoneEnterBundle>(new PhoneEnterBundle(CameFromConfirmCode.EditPhone));
                }
            }
            else
            {
                await CabinetVmService.Edit(AppSettings.UsersName, AppSettings.UsersSurname, 
                    AppSettings.UsersEmail, AppSettings.UsersCity, AppSettings.UsersBirthdate, 
                    AppSettings.UsersGender, 
                    OnUnbindCTS);

                await NavigationService.Close(this);
            }

            // This runs on both branches once the awaited calls return, including after navigation
            // or close, so the Next state is rechecked and the loading flag is cleared.
            CheckNextEnabled();
            IsLoading = false;
        }

        private MvxCommand _phoneEditingCommand;
        public MvxCommand PhoneEditingCommand => _phoneEditingCommand ??= new MvxCommand(OnPhoneEditExecute);

        /// <summary>
        /// Prefills a country code when the empty phone field starts editing.
        /// </summary>
        private void OnPhoneEditExecute()
        {
            if (string.IsNullOrEmpty(PhoneNumber))
            {
                PhoneNumber = "+ 7";
            }
        }

        public override Task Initialize()
        {
            // Runs before loading so Next starts disabled while the fields are empty.
            CheckNextEnabled();
            // Returning LoadContent's task lets the caller await the whole profile load as part of
            // initialization.
            return LoadContent();
        }

        protected async Task LoadContent()
        {
            // Guests get an empty form and no request.
            if (!Authorized)
            {
                return;
            }

            // After an await, execution may not be on the UI thread, so the flag is set through
            // the main thread.
            InvokeOnMainThread(() => { IsLoading = true; });

            try
            {
                // A null record leaves the form and AppSettings unchanged, but the finally block
                // still hides the loading indicator.
                var customerData = await CabinetVmService.Info(OnUnbindCTS);

                if (customerData != null)
                {
                    AppSettings.UsersName = customerData.Name;
                    AppSettings.UsersSurname = customerData.Surname;
                    // Stored as yyyy-MM-dd, or empty when the server has no birthdate.
                    AppSettings.UsersBirthdate = customerData.Birthdate?.ToString("yyyy-MM-dd") ?? string.Empty;
                    AppSettings.UsersGender = customerData.Gender;
                    AppSettings.UsersEmail = customerData.Email;
                    AppSettings.UsersPhone = customerData.Mobile;
                    AppSettings.UsersCity = customerData.City;

                    // The converter's index must match _genderList order: Male, then Female.
                    var genderText = customerData.Gender.IsNullOrEmpty() ? string.Empty : _genderList[new GenderValueConverter().ConvertToIndex(customerData.Gender)];

                    // Each setter re-runs CheckNextEnabled. Setting PhoneNumber also recomputes
                    // _phoneValid from the server's value, so a stored short number loads with
                    // Next off.
                    Name = customerData.Name;
                    Surname = customerData.Surname;
                    GenderText = genderText;
                    Email = customerData.Email;
                    PhoneNumber = customerData.Mobile;
                    // With no server birthdate, _birthdate keeps DefaultBithday. OnNextExecute
                    // then leaves AppSettings.UsersBirthdate at the empty string just stored.
                    if (customerData.Birthdate != null)
                    {
                        Birthdate = customerData.Birthdate.Value;
                    }
                    // Kept as digits only for the phone-change check in OnNextExecute.
                    _oldPhone = customerData.Mobile.AllNumbersFromString();

                    DataLoaded?.Invoke(this, EventArgs.Empty);
                    CheckNextEnabled();
                }
            }
            finally
            {
                // The loading indicator stays at least 256 ms after the request, also when it
                // throws.
                await Task.Delay(256);

                InvokeOnMainThread(() => { IsLoading = false; });
            }
        }

        private MvxAsyncCommand _deleteProfileCommand;
        public MvxAsyncCommand DeleteProfileCommand => _deleteProfileCommand ??= new MvxAsyncCommand(OnDeleteProfileExecute);

        /// <summary>
        /// Deletes only after a "yes" answer, and logs out only if the deletion succeeds.
        /// </summary>
        private async Task OnDeleteProfileExecute()
        {
            var answer = await UserDialogs.TwoButtons(CabinetResources.DeleteProfileConfirmMessage,
                CommonResources.Yes,
                CommonResources.No);

            if (answer)
            {
                // Deletion goes through the constructor-injected customer service, keyed by the
                // stored CustomerId; a false result keeps the user signed in on this screen.
                var success = await _customerService.DeleteProfile(AppSettings.CustomerId, OnUnbindCTS);
                if (success)
                {
                    ConfirmLogout();
                }
            }
        }

        /// <summary>
        /// This is both _birthdate's start value and the marker OnNextExecute compares against, so
        /// the two checks stay consistent only while they share this one value.
        /// </summary>
        private static DateTime DefaultBithday = new(1990, 1, 1);
    }
}
