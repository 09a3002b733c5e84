/*
 * Runs a bound command each time the view gains focus, with no parameter; losing focus does
 * nothing. The handler is attached at construction and detached on disposal, and SetValue swaps
 * the command in between.
 */
using System;
using Android.Views;
using MvvmCross.Binding;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Talvotor.Android.Bindings;

public class FocusViewBinding : MvxAndroidTargetBinding
{
    private readonly View _view;
    private IMvxCommand _command;

    public FocusViewBinding(View view) : base(view)
    {
        _view = view;
        _view.FocusChange += ViewOnFocusChange;
    }

    private void ViewOnFocusChange(object sender, View.FocusChangeEventArgs e)
    {
        if (e.HasFocus)
        {
            // A null command, from no value yet or a null binding, makes focus a no-op.
            _command?.Execute();
        }
    }

    public override void SetValue(object value)
    {
        // A non-null value that is not an IMvxCommand throws here.
        _command = (IMvxCommand)value;
    }

    protected override void Dispose(bool isDisposing)
    {
        if (isDisposing)
        {
            _view.FocusChange -= ViewOnFocusChange;
        }

        base.Dispose(isDisposing);
    }

    protected override void SetValueImpl(object target, object value)
    {
    }

    public override Type TargetValueType => typeof(IMvxCommand);
    public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;
}
