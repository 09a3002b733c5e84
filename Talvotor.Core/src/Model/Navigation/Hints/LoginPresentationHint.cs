/*
 * Presentation hint that asks for the login flow; WithTransition starts as true.
 */
using MvvmCross.ViewModels;

namespace Talvotor.Core.Model.Navigation.Hints;

public class LoginPresentationHint : MvxPresentationHint
{
    public LoginPresentationHint()
    {
        // Building the hint nulls the stored customer id, token and profile fields, so just
        // creating it clears the local session.
        AppSettings.CustomerId = null;
        AppSettings.CustomerToken = null;
        AppSettings.UsersCity = null;
        AppSettings.UsersName = null;
        AppSettings.UsersSurname = null;
        AppSettings.UsersBirthdate = null;
        AppSettings.UsersGender = null;
        AppSettings.UsersEmail = null;
        AppSettings.UsersPhone = null;
        WithTransition = true;
    }

    public bool WithTransition { get; set; }
}
