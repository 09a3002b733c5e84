/*
 * One-way binding that sets a Material tab's text from a string; a value that isn't a string, or a
 * target that isn't a tab, changes nothing.
 */
using Google.Android.Material.Tabs;
using Java.Lang;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Talvotor.Android.Bindings;

public class MvxTabItemTextTargetBinding : MvxAndroidTargetBinding
{
    public MvxTabItemTextTargetBinding(TabLayout.Tab tab) : base(tab)
    {
    }

    public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;

    public override System.Type TargetValueType => typeof(string);

    protected override void SetValueImpl(object? target, object? value)
    {
        if (target is TabLayout.Tab tab && value is string stringValue)
        {
            // Wrapping the value in a Java string passes it through the tab's char-sequence
            // overload of SetText.
            tab.SetText(new Java.Lang.String(stringValue));
        }
    }
}
