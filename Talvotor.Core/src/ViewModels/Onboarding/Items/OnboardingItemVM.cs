/*
 * Holds one onboarding page, its instruction text and a number; both setters go through
 * SetProperty, so bound views update on each change.
 */
using Talvotor.Core.ViewModels.Base;

namespace Talvotor.Core.ViewModels.Onboarding.Items;

/// <summary> Вью-модель строк, описывающих особенности работы в приложении </summary>
public class OnboardingItemVM : BaseViewModel
{
    private string? _instruction;
    public string? Instruction
    {
        get => _instruction;
        set => SetProperty(ref _instruction, value);
    }

    private int _index;
    public int Index
    {
        get => _index;
        set => SetProperty(ref _index, value);
    }
}
