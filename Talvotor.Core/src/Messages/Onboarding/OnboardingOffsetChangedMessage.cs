/*
 * Messenger message carrying an integer Index that reports the current onboarding position to
 * subscribers.
 */
using MvvmCross.Plugin.Messenger;

namespace Talvotor.Core.Messages.Onboarding;

public class OnboardingOffsetChangedMessage : MvxMessage
{
    public OnboardingOffsetChangedMessage(object sender, int index)
        : base(sender)
    {
        Index = index;
    }

    public int Index { get; set; }
}
