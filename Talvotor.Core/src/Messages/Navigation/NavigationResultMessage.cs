/*
 * Messenger message delivering a typed Result from a result-setting view model to its subscribers.
 */
using Talvotor.Core.ViewModels.Base.ResultSetting;
using MvvmCross.Plugin.Messenger;

namespace Talvotor.Core.Messages.Navigation;

public class NavigationResultMessage<TResult> : MvxMessage
{
    public NavigationResultMessage(IResultSettingViewModel<TResult> sender, TResult result)
        : base(sender)
    {
        Result = result;
    }

    /// <summary>
    /// Hides the base Sender with a typed view; the cast holds because the constructor accepts only
    /// this sender type.
    /// </summary>
    public new IResultSettingViewModel<TResult> Sender => (IResultSettingViewModel<TResult>)base.Sender;

    public TResult Result { get; init; }
}
