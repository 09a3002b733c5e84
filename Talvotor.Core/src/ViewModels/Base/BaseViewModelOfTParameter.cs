/*
 * Adds IMvxViewModel<TParameter> to BaseViewModel, so derived view models must implement Prepare
 * to receive their typed navigation parameter.
 */
using Talvotor.Core.Localization;
using Talvotor.Core.Localization.Common;
using Talvotor.Core.Services.UserDialogs;
using MvvmCross.Commands;
using MvvmCross.Plugin.Visibility;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Base
{
    public abstract partial class BaseViewModel<TParameter> : BaseViewModel, IMvxViewModel<TParameter>
    {
        public abstract void Prepare(TParameter parameter);
    }
}
