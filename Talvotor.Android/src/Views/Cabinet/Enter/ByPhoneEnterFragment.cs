/*
 * Collects the phone number for sign-in. It sets the localized texts, binds the continue button's
 * Enabled to NextEnabled and the cooldown label to TimerSeconds. On click it starts the Play
 * services SMS user consent listener before running NextCommand. CodeEnterFragment handles the
 * SMS_RETRIEVED broadcast that this consent flow produces.
 */
using System;
using System.Linq.Expressions;
using Android.OS;
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Presenters.Attributes;
using Talvotor.Android.Extensions;
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Cabinet.Enter;
using Talvotor.Core.Localization.Cabinet;
using Talvotor.Core.ValueConverters;
using Talvotor.Core.Localization;

namespace Talvotor.Android.Views.Cabinet.Enter;

public class ByPhoneEnterFragment : BaseRootFragment<ByPhoneEnterViewModel>
{
    public ByPhoneEnterFragment() : base(Resource.Layout.fragment_byphone_enter)
    {
    }

    public override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        var title = view.FindViewById<TextView>(Resource.Id.phone_enter_title);
        title.Text = CabinetResources.EnterPhoneNumber;

        var text = view.FindViewById<TextView>(Resource.Id.phone_enter_description);
        text.Text = CabinetResources.ToLogInOrRegister;

        var timerText = view.FindViewById<TextView>(Resource.Id.phone_timer_text);
        timerText.Text = CabinetResources.PhoneEnterRateExceeded;

        var input = view.FindViewById<TextInputLayout>(Resource.Id.phoneTextInput);
        input.Hint = CabinetResources.PhoneNumber;

        var button = view.FindViewById<Button>(Resource.Id.phone_enter_button);
        button.Text = CommonResources.Continue;
        button.Click += NextButton_Click;
        var timer = view.FindViewById<TextView>(Resource.Id.phone_timer);

        var set = this.CreateBindingSet<ByPhoneEnterFragment, ByPhoneEnterViewModel>();
        set.Bind(button)
           .For(v => v.Enabled)
           .To(vm => vm.NextEnabled);
        // The converter receives the cooldown text followed by a {0} placeholder, which the
        // TimerSeconds value fills.
        set.Bind(timer)
           .For(v => v.Text)
           .To(vm => vm.TimerSeconds)
           .WithConversion<StringFormatValueConverter>(CabinetResources.NewNumberEnterCooldown + " {0}");
        set.Apply();
    }

    /// <summary>
    /// The consent listener is started on every click, even when NextEnabled is false. NextCommand
    /// runs only when NextEnabled is true, the same condition the Enabled binding uses.
    /// </summary>
    private void NextButton_Click(object sender, EventArgs e)
    {
        var client = global::Android.Gms.Auth.Api.Phone.SmsRetriever.GetClient(global::Android.App.Application.Context);
        client.StartSmsUserConsent("Talvotor");

        if (ViewModel.NextEnabled)
            ViewModel.NextCommand.Execute();
    }
}
