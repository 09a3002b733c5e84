/*
 * Where a two-button dialog puts its positive button, per platform.
 */
namespace Talvotor.Core.Services.UserDialogs;

public enum PositiveButtonLocation
{
    Undefined,
    Left,
    Right,
    AndroidRightIosLeft
}
