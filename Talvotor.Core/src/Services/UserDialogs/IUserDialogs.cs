namespace Talvotor.Core.Services.UserDialogs;

/// <summary>
/// Alerts and questions shown to the user.
/// </summary>
public interface IUserDialogs
{
    Task Alert(string message);
    Task Error(string message);

    /// <summary>
    /// Completes with true when the positive button is pressed, false for the negative one.
    /// </summary>
    Task<bool> TwoButtons(string text, string positiveDialogButtonText, string negativeDialogButtonText,
        Action positiveButtonAction = null, Action negativeButtonAction = null,
        PositiveButtonLocation positiveButtonLocation = PositiveButtonLocation.Right);

    void OpenAppMarketPage();
    void RequestReview();
}
