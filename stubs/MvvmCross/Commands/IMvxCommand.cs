// Stand-in for MvvmCross (not served here): command interfaces with parameterless forms and a way to re-query CanExecute.
using System.Windows.Input;

namespace MvvmCross.Commands
{
    public interface IMvxCommand : ICommand
    {
        bool CanExecute();
        void Execute();
        void RaiseCanExecuteChanged();
    }

    public interface IMvxCommand<T> : IMvxCommand
    {
        void Execute(T parameter);
    }

    public interface IMvxAsyncCommand<T> : IMvxCommand<T>
    {
        Task ExecuteAsync(T parameter);
    }
}
