/*
 * Shows a bound string as the error message of a Material TextInputLayout, updated one way from
 * the view model.
 */
using Google.Android.Material.TextField;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using System;

namespace Talvotor.Android.Bindings
{
    public class ErrorTextInputLayoutBinding : MvxAndroidTargetBinding
    {
        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public override Type TargetValueType => typeof(string);

        public ErrorTextInputLayoutBinding(TextInputLayout view) : base(view)
        {
        }

        protected override void SetValueImpl(object target, object value)
        {
            // A null value becomes an empty string, so the error is set to empty text rather than
            // to null.
            if (target is TextInputLayout textInputLayout)
                textInputLayout.Error = value?.ToString() ?? string.Empty;
        }
    }
}
