namespace Talvotor.Core.Enums;

/// <summary>
/// The screen that opened the city choice.
/// </summary>
public enum CameFromCity
{
    Registration,
    CabinetSettings
}
