using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Talvotor.Android.Bindings;

public class StrikeThroughTextViewBinding : MvxAndroidTargetBinding
{
    public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;

    public override System.Type TargetValueType => typeof(bool);

    public StrikeThroughTextViewBinding(TextView view) : base(view)
    {
    }

    /// <summary>
    /// Only a true value adds the strike-through flag; false or null clears it and leaves the other
    /// paint flags as they are.
    /// </summary>
    protected override void SetValueImpl(object? target, object? value)
    {
        if (target is not TextView textView)
        {
            return;
        }

        if (value is true)
        {
            textView.PaintFlags |= global::Android.Graphics.PaintFlags.StrikeThruText;
        }
        else
        {
            textView.PaintFlags &= ~global::Android.Graphics.PaintFlags.StrikeThruText;
        }
    }
}
