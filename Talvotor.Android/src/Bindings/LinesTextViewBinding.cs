/*
 * One-way binding that sets how many lines a TextView shows from the bound value's string form;
 * null, a non-TextView target or unparsable text leave the view unchanged.
 */
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Talvotor.Android.Bindings;

public class LinesTextViewBinding : MvxAndroidTargetBinding
{
    public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;

    public override System.Type TargetValueType => typeof(string);

    public LinesTextViewBinding(TextView view) : base(view)
    {
    }

    protected override void SetValueImpl(object? target, object? value)
    {
        if (target is not TextView textView || value is null)
        {
            return;
        }

        // Parsing the string form accepts "3" or an int 3, both giving SetLines(3), while "3.5" is
        // ignored.
        if (!int.TryParse(value.ToString(), out var lines))
        {
            return;
        }

        textView.SetLines(lines);
    }
}
