/*
 * Base for view models with a Next step. NextCommand is built in the constructor and, by default,
 * can run only while NextEnabled is true. Derived classes supply OnNextExecute and may override
 * OnNextCanExecute. The generic variant adds a typed Prepare.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Base
{
    public abstract class NextViewModel : BaseViewModel
    {

        public NextViewModel() : base()
        {
            NextCommand = new MvxCommand(OnNextExecute, OnNextCanExecute);
        }
        private bool _nextEnabled;
        public bool NextEnabled
        {
            get
            {
                return _nextEnabled;
            }
            set
            {
                // SetProperty returns true only when the value actually changes, so setting the
                // same value again does not re-query the command.
                if (SetProperty(ref _nextEnabled, value))
                {
                    NextCommand.RaiseCanExecuteChanged();
                }
            }
        }
        protected virtual bool OnNextCanExecute()
        {
            return NextEnabled;
        }
        protected abstract void OnNextExecute();
        public IMvxCommand NextCommand { get; init; }
    }
    public abstract class NextViewModel<TParam> : NextViewModel, IMvxViewModel<TParam>
    {

        public abstract void Prepare(TParam parameter);
    }
}
