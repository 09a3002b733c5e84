/*
 * Wraps a C# action as an AndroidX back-press callback, so that while the callback is enabled each
 * back press runs the action.
 */
using System;
using AndroidX.Activity;

namespace Talvotor.Android.Callbacks
{
    public class OnBackPressedCallback : AndroidX.Activity.OnBackPressedCallback
    {
        private Action _onBackPressed ;

        /// <summary>
        /// Enabled defaults to true, so back presses are intercepted as soon as the callback is
        /// registered.
        /// </summary>
        public OnBackPressedCallback(Action onBackPressed, bool enabled = true) : base(enabled)
        {
            _onBackPressed = onBackPressed;
        }

        public override void HandleOnBackPressed()
        {
            _onBackPressed();
        }
    }
}
