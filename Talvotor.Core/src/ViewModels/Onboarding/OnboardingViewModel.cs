/*
 * Runs the onboarding pager: it builds six instruction pages from localized strings, follows the
 * page the view reports through the messenger, and lets the user skip to the next screen.
 * Initialize fills Items and subscribes to OnboardingOffsetChangedMessage, and each message
 * updates Index and the bottom Instruction text from the page at that position. The skip button's
 * visibility comes from AppSettings.FinishedOnboarding read in the constructor, and skipping
 * writes the onboarding flags before choosing between the main screen and phone sign-in.
 */
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Talvotor.Core.Implementations.MvvmCross;
using Talvotor.Core.Messages.Onboarding;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Onboarding.Items;
using Talvotor.Core.ViewModels.Cabinet.Enter;
using Talvotor.Core.Localization.Onboarding;
using Talvotor.Core.Localization;
using static System.Environment;

namespace Talvotor.Core.ViewModels.Onboarding;

/// <summary> Описание окна для информационного блока перед началом работы с приложением </summary>
public class OnboardingViewModel : BaseViewModel
{
    #region Fields and Props

    /// <summary>
    /// Kept as a field because an MvvmCross messenger subscription stays active only while its
    /// token is referenced; a non-null value also shows the subscription already exists.
    /// </summary>
    private MvxSubscriptionToken? _subscribtionToken;
    private MvxObservableCollection<OnboardingItemVM>? _items;

    /// <summary> Интсрукция, которая отображается в текущий момент </summary>
    private int _index;

    /// <summary> Управляет отображением кнопки "Пропустить" </summary>
    private bool _specialOnboarding;

    /// <summary> Набор интсркций для каждой страницы </summary>
    public MvxObservableCollection<OnboardingItemVM>? Items
    {
        get => _items;
        set => SetProperty(ref _items, value);
    }

    /// <summary> Инструкция, которая отображается в текущий момент </summary>
    public int Index
    {
        get => _index;
        set => SetProperty(ref _index, value);
    }

    /// <summary> Управляет отображением кнопки "Пропустить" </summary>
    public bool SpecialOnboarding
    {
        get => _specialOnboarding;
        set => SetProperty(ref _specialOnboarding, value);
    }
    
    // Тексты для строк в локализации
    public string InstructionText1
    {
        // Each instruction text is looked up by resource key in AppSettings.SettingsCulture on
        // every read, so the texts follow the culture set when the collection is filled.
        get => OnboardingResources.ResourceManager.GetString("FirstInstruction", AppSettings.SettingsCulture);
    }
    
    public string InstructionText2
    {
        get => OnboardingResources.ResourceManager.GetString("SecondInstruction", AppSettings.SettingsCulture);
    }
    
    public string InstructionText3
    {
        get => OnboardingResources.ResourceManager.GetString("ThirdInstruction", AppSettings.SettingsCulture);
    }
    
    public string InstructionText4
    {
        get => OnboardingResources.ResourceManager.GetString("ForthInstruction", AppSettings.SettingsCulture);
    }
    
    public string InstructionText5
    {
        get => OnboardingResources.ResourceManager.GetString("FifthInstruction", AppSettings.SettingsCulture);
    }
    
    public string InstructionText6
    {
        get => OnboardingResources.ResourceManager.GetString("SixthInstruction", AppSettings.SettingsCulture);
    }
    
    // Текст на кнопке "Пропустить"
    public string SkipButtonText
    {
        get => CommonResources.ResourceManager.GetString("Skip", AppSettings.SettingsCulture);
    }
    
    /// <summary> Текст про инструкцию (внизу экрана) </summary>
    private string? _instruction;
    public string? Instruction
    {
        get => _instruction;
        set => SetProperty(ref _instruction, value);
    }

    private MvxAsyncCommand? _skipCommand;
    public MvxAsyncCommand SkipCommand =>
        _skipCommand ??= new MvxAsyncCommand(OnSkipExecute);

    #endregion Fields and Props
    
    /// <summary> конструктор </summary>
    public OnboardingViewModel()
    {
        // не пропускаемый онбординг, если еще не делал этого, пропускаемый - если прошел когда-то до конца
        SpecialOnboarding = AppSettings.FinishedOnboarding;
    }

    /// <summary>
    /// Both onboarding flags are set before navigating, so the next launch treats onboarding as
    /// done; a non-blank CustomerToken leads to MainViewModel, and a null, empty or whitespace one
    /// leads to ByPhoneEnterViewModel.
    /// </summary>
    private async Task OnSkipExecute()
    {
        AppSettings.FinishedOnboarding = true;
        AppSettings.OnboardingShown = true;

        // Авторизован - на главную, нет - на вход
        if (!string.IsNullOrWhiteSpace(AppSettings.CustomerToken))
        {
            await NavigationService.Navigate<MainViewModel>();
        }
        else
        {
            await NavigationService.Navigate<ByPhoneEnterViewModel>();
        }
    }

    public override Task Initialize()
    {
        FillCollection();

        // The null check keeps a repeated Initialize from adding a second handler, while
        // FillCollection still runs each time and replaces Items.
        if (_subscribtionToken is null)
        {
            _subscribtionToken = Messenger.Subscribe<OnboardingOffsetChangedMessage>(OnChangeOffsetMessageReceived);
        }

        return base.Initialize();
    }

    /// <summary>
    /// msg.Index is used as a position in Items, not as an item's Index value, and must lie within
    /// 0..5; with the order FillCollection builds, position 0 holds the sixth instruction and
    /// position 1 the first.
    /// </summary>
    private void OnChangeOffsetMessageReceived(OnboardingOffsetChangedMessage msg)
    {
        Index = msg.Index;
        Instruction = Items?[msg.Index]?.Instruction;
    }

    private void FillCollection()
    {
        Items = [];

        // Each text has \n swapped for Environment.NewLine. Inserting the sixth instruction at
        // position 0 after the others gives the order 6, 1, 2, 3, 4, 5, while each item keeps its
        // own Index number.
        Items.Add(new OnboardingItemVM { Instruction = InstructionText1.Replace("\n", NewLine), Index = 1 });
        Items.Add(new OnboardingItemVM { Instruction = InstructionText2.Replace("\n", NewLine), Index = 2 });
        Items.Add(new OnboardingItemVM { Instruction = InstructionText3.Replace("\n", NewLine), Index = 3 });
        Items.Add(new OnboardingItemVM { Instruction = InstructionText4.Replace("\n", NewLine), Index = 4 });
        Items.Add(new OnboardingItemVM { Instruction = InstructionText5.Replace("\n", NewLine), Index = 5 });
        Items.Insert(0, new OnboardingItemVM { Instruction = InstructionText6.Replace("\n", NewLine), Index = 6 });
    }
}
