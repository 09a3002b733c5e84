using Android.Animation;

namespace Talvotor.Android.Listeners;

/// <summary>
/// Runs the given action for each animator event; a null action ignores that event.
/// </summary>
public class AnimatorListener(Action? onStart, Action? onEnd, Action? onCancel, Action? onRepeat) : Java.Lang.Object, Animator.IAnimatorListener
{
    public void OnAnimationStart(Animator animation) => onStart?.Invoke();

    public void OnAnimationEnd(Animator animation) => onEnd?.Invoke();

    public void OnAnimationCancel(Animator animation) => onCancel?.Invoke();

    public void OnAnimationRepeat(Animator animation) => onRepeat?.Invoke();
}
