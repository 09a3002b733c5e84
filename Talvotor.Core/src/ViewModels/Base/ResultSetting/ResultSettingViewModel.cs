/*
 * Result-returning bases that only add IResultSettingViewModel, whose default SetResult publishes
 * the result; the two-parameter variant also takes a typed navigation parameter.
 */
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Base.ResultSetting
{
    public abstract class ResultSettingViewModel<TResult> : BaseViewModel, IResultSettingViewModel<TResult>
    {
    }

    public abstract class ResultSettingViewModel<TParameter, TResult> : ResultSettingViewModel<TResult>, IMvxViewModel<TParameter>
    {
        public abstract void Prepare(TParameter parameter);
    }
}
