/*
 * Sets a TextView's background from a drawable resource id that arrives through a one-way binding.
 * The drawable is resolved against the view's own context and theme.
 */
using Android.Graphics.Drawables;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using System;
using Color = Android.Graphics.Color;

namespace Talvotor.Android.Bindings
{
    public class BackgroundTextViewBinding : MvxAndroidTargetBinding
    {
        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public override Type TargetValueType => typeof(int);

        public BackgroundTextViewBinding(TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(object target, object value)
        {
            // A value that is not an int, or is 0, leaves the current background unchanged instead
            // of clearing it.
            if (target is TextView textView && value is int resourceId && resourceId != 0)
            {
                var context = textView.Context;
                // If the context or its resources are null, the drawable is null and the
                // background is cleared.
                var drawable = context?.Resources?.GetDrawable(resourceId, context.Theme);
                textView.Background = drawable;
            }
        }
    }
}
