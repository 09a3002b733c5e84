/*
 * Shows and changes the customer's notification choices for push, email and SMS, plus the chosen
 * city. Initialize loads the customer profile and sets each switch. Every later change to a switch
 * posts all three values to the server through SettingsCommand. The _loadingContent flag is raised
 * while LoadContent assigns the switches, so those assignments do not post back what was just
 * read.
 */
using MvvmCross;
using MvvmCross.Commands;
using Talvotor.API.Models.Cabinet;
using Talvotor.Core.Enums;
using Talvotor.Core.Extensions;
using Talvotor.Core.Localization.Cabinet;
using Talvotor.Core.Services.Cabinet;
using Talvotor.Core.ViewModels.Base;

namespace Talvotor.Core.ViewModels.Cabinet;

public class SettingsViewModel : BaseViewModel
{
    #region private fields

    private bool _loadingContent;
    private string _cityValue;
    private bool _pushesOn;
    private bool _emailOn;
    private bool _smsOn;

    #endregion
    
    #region public properties

    /// <summary>
    /// Each label is looked up by key in the settings culture on every read.
    /// </summary>
    public string Pushes => CabinetResources.ResourceManager.GetString("ReceivePushes", AppSettings.SettingsCulture);
    public string Email => CabinetResources.ResourceManager.GetString("ReceiveEmail", AppSettings.SettingsCulture);
    public string Sms => CabinetResources.ResourceManager.GetString("ReceiveSms", AppSettings.SettingsCulture);
    public string City => CabinetResources.ResourceManager.GetString("City", AppSettings.SettingsCulture);

    
    public string CityValue
    {
        get => _cityValue;
        set => SetProperty(ref _cityValue, value);
    }
    
    public bool PushesOn
    {
        get => _pushesOn;
        set
        {
            // SetProperty reports true only for a real change, so assigning the same value sends
            // nothing.
            if (SetProperty(ref _pushesOn, value))
            {
                SettingsCommand?.Execute();
            }
        }
    }

    public bool EmailOn
    {
        get => _emailOn;
        set
        {
            if (SetProperty(ref _emailOn, value))
            {
                SettingsCommand?.Execute();
            }
        }
    }

    public bool SmsOn
    {
        get => _smsOn;
        set
        {
            if (SetProperty(ref _smsOn, value))
            {
                SettingsCommand?.Execute();
            }
        }
    }
    
    
    
    public bool Authorized
    {
        get
        {
            // Signed in here means a non-empty customer token is stored.
            if (string.IsNullOrEmpty(AppSettings.CustomerToken))
            {
                return false;
            }

            return true;
        }
    }

    #region commands
    
    private MvxCommand _cityCommand;

    public MvxCommand CityCommand
    {
        get => _cityCommand ?? (_cityCommand = new MvxCommand(OnCityExecute));
    }

    private void OnCityExecute()
    {
        // Opens city selection with this screen as the origin; the chosen city is read back from
        // AppSettings when this view appears again.
        NavigationService.Navigate<CityViewModel, object>(CameFromCity.CabinetSettings);
    }
    
    private MvxCommand _settingsCommand;

    public MvxCommand SettingsCommand
    {
        get => _settingsCommand ?? (_settingsCommand = new MvxCommand(OnSettingsExecute));
    }

    #endregion
    
    #endregion
    
    #region constructor

    public SettingsViewModel()
    {
        Title = CabinetResources.Settings;
    }

    #endregion
    
    #region private methods

    private async void OnSettingsExecute()
    {
        // Skips posting while LoadContent is filling the switches from the server.
        if (_loadingContent)
        {
            return;
        }

        IsLoading = true;
        // All three switch values go in one request, whichever one changed.
        await CabinetVmService.OptionsPost( SmsOn, EmailOn, PushesOn, OnUnbindCTS);
        IsLoading = false;
    }

    #endregion

    #region services

    protected ICabinetVmService CabinetVmService => _cabinetVmService ??
                                                    (_cabinetVmService = Mvx.IoCProvider.Resolve<ICabinetVmService>());

    private ICabinetVmService _cabinetVmService;

    #endregion

    #region overrides

    public override Task Initialize()
    {
        return LoadContent();
    }

    public override void ViewAppearing()
    {
        base.ViewAppearing();
        // Refreshed on every appearance, so a city chosen on the city screen shows on return.
        CityValue = AppSettings.UsersCity;
    }
    
    #endregion
    
    #region public methods

    protected async Task LoadContent()
    {
        IsLoading = true;
        CustomerInfo info = await CabinetVmService.Info(OnUnbindCTS);
        IsLoading = false;
        // Without a profile the switches keep their false defaults and the flag is never raised.
        if (info == null)
        {
            return;
        }
        
        _loadingContent = true;
        // Each channel is on only when both its offers flag and its balance flag are true; one
        // false flag turns the switch off.
        if (info.LsSmsOffers == false || info.LsSmsBallance == false)
        {
            SmsOn = false;
        }
        else if (info.LsSmsOffers && info.LsSmsBallance)
        {
            SmsOn = true;
        }
        if (info.LsEmailOffers == false || info.LsEmailBallance == false)
        {
            EmailOn = false;
        }
        else if (info.LsEmailOffers && info.LsEmailBallance)
        {
            EmailOn = true;
        }
        if (info.LsPushOffers == false || info.LsPushBallance == false)
        {
            PushesOn = false;
        }
        else if (info.LsPushOffers && info.LsPushBallance)
        {
            PushesOn = true;
        }

        _loadingContent = false;
    }

    #endregion
}
