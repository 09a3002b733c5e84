/*
 * Edits the user's full profile. Gender is picked from a single-choice dialog, and the birth date
 * from a date picker capped at the current moment. Email is a fragment property bound from the
 * view model's Email, so each value the binding pushes runs ValidateEmail. That writes EmailValid
 * back to the view model and sets or clears the error on the email input layout. Click handlers
 * live from OnCreateView to OnDestroyView, and the menu button is titled from the Save resource in
 * the settings culture.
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
using Talvotor.Core.ViewModels.Cabinet;
using Talvotor.Core.Helpers;
using Talvotor.Core.Localization;
using static Google.Android.Material.Datepicker.MaterialDatePicker;

namespace Talvotor.Android.Views.Cabinet;

public class FullProfileFragment : NextFragment<FullProfileViewModel>
{
    private View? genderView;
    private View? birthdayView;
    private TextInputLayout emailTil;
    private string? email;

    public FullProfileFragment() : base(Resource.Layout.fragment_full_profile)
    {
    }

    /// <summary>
    /// Target of the binding from the view model's Email; the setter validates every value it
    /// receives.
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
        // Must be found before the binding set is applied, because applying it can push the
        // current email into the setter, and that validation writes to emailTil.
        emailTil = view.FindViewById<TextInputLayout>(Resource.Id.form_email_lay)!;

        var set = this.CreateBindingSet<FullProfileFragment, FullProfileViewModel>();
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

    protected override void CreateOptionsMenu()
    {
        base.CreateOptionsMenu();
        NextButton?.SetTitle(CommonResources.ResourceManager.GetString("Save", Core.AppSettings.SettingsCulture));
    }

    private void GenderClicked(object sender, EventArgs ev)
    {
        var genders = ViewModel.GenderList.ToArray();
        // An unmatched or empty GenderText gives -1, which is mapped to 0 so the first gender is
        // preselected.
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
        // CheckedItemPosition indexes GenderList directly, because the array shown in the dialog
        // was copied from it in the same order.
        var position = dialog!.ListView!.CheckedItemPosition;

        ViewModel.GenderText = ViewModel.GenderList[position];
    }

    private void BirthdayClicked(object sender, EventArgs ev)
    {
        var now = DateTime.Now;
        now = ViewModel.Birthdate;

        // The picker takes a zero-based month, hence Month - 1: a birthdate in March (3) opens on
        // month index 2.
        new DatePickerDialog(this.Context, Resource.Style.DatePickerDialogTheme, (s, e) =>
        {
                ViewModel.Birthdate = e.Date;
        }, now.Year, now.Month - 1, now.Day)
            {
                // Dates after the moment the dialog opens cannot be chosen.
                DatePicker =
                {
                    MaxDate = DateTime.Now.ToCalendar().TimeInMillis
                }
            }
            .Show();

        HideKeyboard();
    }

    /// <summary>
    /// A null or empty email counts as valid; any other value must pass EmailValidator.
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
}
