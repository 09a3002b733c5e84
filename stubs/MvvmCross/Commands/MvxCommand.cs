// Stand-in for MvvmCross (not served here): synchronous commands; Execute runs only when CanExecute allows it.
namespace MvvmCross.Commands
{
    public abstract class MvxCommandBase
    {
        public event EventHandler? CanExecuteChanged;

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// A binding passes object; a missing or mistyped parameter becomes default(T).
        /// </summary>
        protected static T ToParameter<T>(object? parameter) => parameter is T typed ? typed : default!;
    }

    public class MvxCommand : MvxCommandBase, IMvxCommand
    {
        private readonly Action _execute;
        private readonly Func<bool>? _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute() => _canExecute?.Invoke() ?? true;

        public bool CanExecute(object? parameter) => CanExecute();

        public void Execute()
        {
            if (CanExecute())
                _execute();
        }

        public void Execute(object? parameter) => Execute();
    }

    public class MvxCommand<T> : MvxCommandBase, IMvxCommand<T>
    {
        private readonly Action<T> _execute;

        /// <summary>
        /// CanExecute is always true here, unlike MvvmCross's MvxCommand&lt;T&gt;, whose
        /// constructor also takes an optional canExecute predicate.
        /// </summary>
        public MvxCommand(Action<T> execute)
        {
            _execute = execute;
        }

        public bool CanExecute() => true;

        public bool CanExecute(object? parameter) => true;

        public void Execute() => Execute(default(T)!);

        public void Execute(object? parameter) => Execute(ToParameter<T>(parameter));

        public void Execute(T parameter) => _execute(parameter);
    }
}
