/*
 * Collects the profile for a phone number the server did not recognise and requests a registration
 * code. Prepare receives the formatted number and the PhoneTimersManager shared with
 * ByPhoneEnterViewModel. Each field setter recomputes whether Next is allowed. Next checks the
 * shared send limit and copies the fields into AppSettings for CodeEnterViewModel to send with the
 * code. It then records the send time and opens code entry marked as coming from registration.
 */
using Talvotor.API.Models;
using Talvotor.Core.Enums;
using Talvotor.Core.Extensions;
using Talvotor.Core.Localization;
using Talvotor.Core.Localization.Cabinet;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Services.Cabinet;
using Talvotor.Core.ValueConverters;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Cabinet.Enter;
using Microsoft.Maui.ApplicationModel;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Cabinet.Register;

public class RegisterViewModel : NextViewModel, IMvxViewModel<PhoneRegisterBundle>
{
    
    /// <summary>
    /// This starting date also means "not chosen": Next stores an empty birthdate while the value
    /// still equals it.
    /// </summary>
    private static DateTime DefaultBirthday = new DateTime(1990, 01, 01);

    private string _name;
    private string _surname;
    private string _email;
    private string _birthdateText;
    private DateTime _birthdate = DefaultBirthday;
    private string _phoneNumber;
    private bool _phoneValid = true;
    private bool _emailValid = true;
    private string _genderText;
    private PhoneTimersManager _phoneTimersManager;

    public string NamePlaceholder => CabinetResources.NameRequired;
    public string SurnamePlaceholder => CabinetResources.Surname;
    public string BirthdatePlaceholder => CabinetResources.BirthdateRequired;
    public string GenderPlaceholder => CabinetResources.GenderRequired;
    public string EmailPlaceholder => CabinetResources.Email;
    public string PhonePlaceholder => CabinetResources.PhoneRequired;
    public string Choose => CommonResources.Choose;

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
            // The date field itself raises no notification; the BirthdateText setter notifies and
            // rechecks Next.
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

            // An empty number counts as valid, so nothing is flagged before typing;
            // CheckNextEnabled still blocks Next on an empty field. Otherwise the text must be
            // longer than 18 characters, as on the sign-in screen.
            if (string.IsNullOrEmpty(_phoneNumber) || _phoneNumber?.Length > 18)
            {
                _phoneValid = true;
            }
            else
            {
                _phoneValid = false;
            }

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

    private List<string> _genderList = new List<string>() { CabinetResources.Male, CabinetResources.Female };

    public List<string> GenderList
    {
        get => _genderList;
        set => SetProperty(ref _genderList, value);
    }

    public string GenderText
    {
        get => _genderText;
        set
        {
            SetProperty(ref _genderText, value);
            CheckNextEnabled();
        }
    }

    #region services

    /// <summary>
    /// Resolved from the container on every access.
    /// </summary>
    private ICabinetVmService _cabinetVmService => Mvx.IoCProvider.Resolve<ICabinetVmService>();

    #endregion

    public RegisterViewModel()
    {
        Title = CabinetResources.Registration;
    }

    public void Prepare(PhoneRegisterBundle parameter)
    {
        // Prepare must run before Next, which uses the manager without a null check.
        PhoneNumber = parameter.PhoneNumber;
        _phoneTimersManager = parameter.Manager;
    }

    #region private methods

    private void CheckNextEnabled()
    {
        // Only the name, the phone and the two validity flags are required. Surname, birthdate,
        // gender and email may be empty.
        if (string.IsNullOrEmpty(Name)
            || string.IsNullOrEmpty(PhoneNumber)
            || _phoneValid == false
            || EmailValid == false)
        {
            NextEnabled = false;
        }
        else
        {
            NextEnabled = true;
        }
    }

    protected override async void OnNextExecute()
    {
        IsLoading = true;
        // When no ban timer runs, this also loads and prunes the stored send times that
        // SavePhoneTime then extends. When a ban is active the screen closes instead of sending.
        if (_phoneTimersManager.GetBanEnabled())
        {
            await NavigationService.Close(this);
            return;
        }
        AppSettings.UsersBirthdate = Birthdate != DefaultBirthday ? new BirthdateValueConverter().Convert(Birthdate) : string.Empty;
        AppSettings.UsersName = Name;
        AppSettings.UsersSurname = Surname;
        AppSettings.UsersGender = new GenderValueConverter().ConvertToChar(GenderText);
        AppSettings.UsersEmail = Email;
        AppSettings.UsersPhone = PhoneNumber.AllNumbersFromString();
        // The attempt is recorded before the request, so it counts toward the limit even if
        // sending fails.
        _phoneTimersManager.SavePhoneTime();
        bool success = await _cabinetVmService.RegCodeSend(PhoneNumber.AllNumbersFromString(), OnUnbindCTS);
        IsLoading = false;
        CheckNextEnabled();
        if (success)
        {
            await NavigationService.Navigate<CodeEnterViewModel, PhoneEnterBundle>(
                new PhoneEnterBundle(CameFromConfirmCode.RegistrationViewModel));
        }
    }

    private MvxCommand _phoneEditingCommand;

    public MvxCommand PhoneEditingCommand
    {
        get => _phoneEditingCommand ?? (_phoneEditingCommand = new MvxCommand(OnPhoneEditExecute));
    }

    private void OnPhoneEditExecute()
    {
        if (string.IsNullOrEmpty(PhoneNumber))
        {
            PhoneNumber = "+ 7";
        }
    }

    #endregion
}
