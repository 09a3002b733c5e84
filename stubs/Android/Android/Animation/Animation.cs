// Stand-in for Android.Animation and Android.Views.Animations (Mono.Android): nothing is drawn, so an animator runs through at once when started (its duration and interpolator play no part): start, one update at the end value, end.
using Android.Runtime;

namespace Android.Animation
{
    public interface ITimeInterpolator : IJavaObject
    {
    }

    public abstract class Animator : Java.Lang.Object
    {
        public event EventHandler? AnimationStart;

        public event EventHandler? AnimationEnd;

        public bool IsRunning { get; private set; }

        public virtual void Start()
        {
            IsRunning = true;
            AnimationStart?.Invoke(this, EventArgs.Empty);
            RunToEnd();
            End();
        }

        public virtual void End()
        {
            if (!IsRunning)
                return;
            IsRunning = false;
            AnimationEnd?.Invoke(this, EventArgs.Empty);
        }

        protected abstract void RunToEnd();

        public interface IAnimatorListener : IJavaObject
        {
            void OnAnimationEnd(Animator animation);

            void OnAnimationStart(Animator animation);
        }
    }

    public class ValueAnimator : Animator
    {
        float[] _values = [];

        public Java.Lang.Object? AnimatedValue { get; private set; }

        public event EventHandler<AnimatorUpdateEventArgs>? Update;

        public static ValueAnimator OfFloat(params float[] values) => new ValueAnimator { _values = values, AnimatedValue = new Java.Lang.Float(values.FirstOrDefault()) };

        /// <summary>
        /// The duration is dropped unchecked. Android's setDuration throws on a negative duration,
        /// which this stub accepts.
        /// </summary>
        public ValueAnimator SetDuration(long duration) => this;

        public void SetInterpolator(ITimeInterpolator? value)
        {
        }

        protected override void RunToEnd()
        {
            AnimatedValue = new Java.Lang.Float(_values.LastOrDefault());
            Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
        }

        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation) => Animation = animation;

            public ValueAnimator Animation { get; }
        }
    }
}

namespace Android.Views.Animations
{
    public class AccelerateDecelerateInterpolator : Java.Lang.Object, Android.Animation.ITimeInterpolator
    {
    }
}
