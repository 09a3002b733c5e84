/*
 * Adapts a typed C# delegate to the AndroidX activity result callback. Each Java result object is
 * cast to T before the delegate is invoked.
 */
using AndroidX.Activity.Result;
using System;
using Object = Java.Lang.Object;

namespace Talvotor.Android.Callbacks
{
    public class ActivityResultCallback<T> : Object, IActivityResultCallback
        where T : Object
    {
        private Action<T> _callback;

        public ActivityResultCallback(Action<T> callback)
        {
            _callback = callback;
        }

        public void OnActivityResult(Object result)
        {
            // The result must actually be a T, or the cast throws before the callback runs.
            _callback((T)result);
        }
    }
}
