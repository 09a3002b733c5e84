namespace Talvotor.Core.Enums;

/// <summary>
/// The screen that sent the user to the confirmation code screen.
/// </summary>
public enum CameFromConfirmCode
{
    RegistrationViewModel,
    ByPhoneEnterViewModel,
    EditPhone
}
