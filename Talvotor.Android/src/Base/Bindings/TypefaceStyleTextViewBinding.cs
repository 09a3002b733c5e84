/*
 * Applies a bound typeface style to a TextView, one way from view model to view. Only the style
 * changes, and the view keeps its current typeface family.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using System;

namespace Talvotor.Android.Base.Bindings
{
    public class TypefaceStyleTextViewBinding : MvxAndroidTargetBinding
    {
        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public override Type TargetValueType => typeof(int);

        public TypefaceStyleTextViewBinding(TextView view) : base(view)
        {

        }

        protected override void SetValueImpl(object target, object value)
        {
            var textView = target as TextView;
            // The value is cast before the target is checked, so it must be a TypefaceStyle or its
            // boxed underlying value.
            var style = (TypefaceStyle)value;
            if (textView != null)
            {
                // Passing the view's own Typeface back keeps the family, and SetTypeface picks the
                // variant for the requested style.
                textView.SetTypeface(textView.Typeface, style);
            }
        }
    }
}
