/*
 * Registers a new user with the same gender, birth date and email handling as the full profile
 * screen. Email is bound from the view model and revalidated on each change, which updates
 * EmailValid and the input's error text. The menu's next action is different: it starts the Play
 * services SMS user consent listener, then runs NextCommand when NextEnabled is true. Click
 * handlers live from OnCreateView to OnDestroyView.
 */
using System;
using System.Linq.Expressions;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Google.Android.Material.TextField;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using Talvotor.Android.Extensions;
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Views.Base;
using Talvotor.Core.ViewModels.Cabinet.Register;
using Talvotor.Core.Helpers;
using Talvotor.Core.Localization;
using static Google.Android.Material.Datepicker.MaterialDatePicker;

namespace Talvotor.Android.Views.Cabinet.Register;

public class RegisterFragment : NextFragment<RegisterViewModel>
{
    private View? genderView;
    private View? birthdayView;
    private TextInputLayout emailTil;
    private string? email;

    public RegisterFragment() : base(Resource.Layout.fragment_register)
    {
    }

    /// <summary>
    /// Each value the binding pushes from the view model runs ValidateEmail.
    /// </summary>
    public string? Email
    {
        get => email;
        set
        {
            email = value;
            ValidateEmail();
        }
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        var view = base.OnCreateView(inflater, container, savedInstanceState);

        genderView = view!.FindViewById(Resource.Id.form_gender_click);
        genderView.Click += GenderClicked;
        birthdayView = view.FindViewById(Resource.Id.form_birthdate_click);
        birthdayView.Click += BirthdayClicked;
        // Looked up before set.Apply, because applying the binding may call the Email setter, and
        // its validation writes to emailTil.
        emailTil = view.FindViewById<TextInputLayout>(Resource.Id.form_email_lay)!;

        var set = this.CreateBindingSet<RegisterFragment, RegisterViewModel>();
        set.Bind(this)
            .For(v => v.Email)
            .To(vm => vm.Email);
        set.Apply();

        return view;
    }

    public override void OnDestroyView()
    {
        if (genderView != null)
        {
            genderView.Click -= GenderClicked;
            genderView = null;
        }

        if (birthdayView != null)
        {
            birthdayView.Click -= BirthdayClicked;
            birthdayView = null;
        }

        base.OnDestroyView();
    }

    private void GenderClicked(object sender, EventArgs ev)
    {
        var genders = ViewModel.GenderList.ToArray();
        // -1 when GenderText matches no entry; mapped to 0 so the first item is preselected.
        var selected = ViewModel.GenderList.FindIndex(s => s == ViewModel.GenderText);

        if (selected < 0) selected = 0;

            this.Context.ShowAlertDialog(
                genders,
                selected,
                GenderSelected,
            null);

        HideKeyboard();
    }

    private void GenderSelected(object sender, DialogClickEventArgs ev)
    {
        var dialog = sender as AndroidX.AppCompat.App.AlertDialog;
        // The checked position indexes GenderList directly, since the dialog's items are a copy of
        // it in the same order.
        var position = dialog!.ListView!.CheckedItemPosition;

        ViewModel.GenderText = ViewModel.GenderList[position];
    }

    private void BirthdayClicked(object sender, EventArgs ev)
    {
        var now = DateTime.Now;
        now = ViewModel.Birthdate;

        // Month - 1 converts to the picker's zero-based month: a birthdate of 15 March opens on
        // month index 2. The chosen date goes to DateSet.
        new DatePickerDialog(this.Context, Resource.Style.DatePickerDialogTheme, DateSet, now.Year, now.Month - 1, now.Day)
        {
            DatePicker =
            {
                MaxDate = DateTime.Now.ToCalendar().TimeInMillis,
            }
        }
            .Show();
        
        HideKeyboard();
    }

    private void DateSet(object sender, DatePickerDialog.DateSetEventArgs ev)
    {
        ViewModel!.Birthdate = ev.Date;
    }

    /// <summary>
    /// Null or empty input is treated as valid; otherwise EmailValidator decides between the valid
    /// and invalid states.
    /// </summary>
    private void ValidateEmail()
    {
        if (!string.IsNullOrEmpty(Email))
        {
            var validator = new EmailValidator();
            if (validator.IsValidEmail(Email))
                SetEmailValid();
            else
                SetEmailInvalid();
        }
        else
        {
            SetEmailValid();
        }
    }

    private void SetEmailValid()
    {
        ViewModel.EmailValid = true;
        emailTil.Error = null;
    }

    private void SetEmailInvalid()
    {
        ViewModel.EmailValid = false;
        emailTil.Error = CommonResources.WrongFormat;
    }

    /// <summary>
    /// Returns true whether or not NextCommand ran. The SMS consent listener is started even when
    /// NextEnabled is false.
    /// </summary>
    protected override bool OnMenuNextClick()
    {
        var client = global::Android.Gms.Auth.Api.Phone.SmsRetriever.GetClient(global::Android.App.Application.Context);
        client.StartSmsUserConsent("Talvotor");

        if (ViewModel.NextEnabled)
            ViewModel.NextCommand.Execute();

        return true;
    }
}
