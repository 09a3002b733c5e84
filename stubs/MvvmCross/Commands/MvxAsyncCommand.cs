// Stand-in for MvvmCross (not served here): asynchronous commands that refuse a second run while one runs, unless allowed.
using Microsoft.Extensions.Logging;
using MvvmCross.Logging;

namespace MvvmCross.Commands
{
    public abstract class MvxAsyncCommandBase : MvxCommandBase
    {
        private readonly bool _allowConcurrentExecutions;
        private int _running;

        protected MvxAsyncCommandBase(bool allowConcurrentExecutions)
        {
            _allowConcurrentExecutions = allowConcurrentExecutions;
        }

        protected bool CanStart => _allowConcurrentExecutions || Volatile.Read(ref _running) == 0;

        /// <summary>
        /// Runs the work, counting it as running (CanExecute is re-queried when it starts and ends).
        /// </summary>
        protected async Task Run(Func<Task> work)
        {
            Interlocked.Increment(ref _running);
            RaiseCanExecuteChanged();
            try
            {
                await work();
            }
            finally
            {
                Interlocked.Decrement(ref _running);
                RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// ICommand.Execute cannot be awaited: a failure of the run is logged.
        /// </summary>
        protected static async void FireAndForget(Task run)
        {
            try
            {
                await run;
            }
            catch (Exception e)
            {
                MvxLogHost.Default?.LogError(e, "Async command failed");
            }
        }
    }

    public class MvxAsyncCommand : MvxAsyncCommandBase, IMvxCommand
    {
        private readonly Func<Task> _execute;
        private readonly Func<bool>? _canExecute;

        public MvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute() => CanStart && (_canExecute?.Invoke() ?? true);

        public bool CanExecute(object? parameter) => CanExecute();

        public void Execute()
        {
            if (CanExecute())
                FireAndForget(Run(_execute));
        }

        public void Execute(object? parameter) => Execute();
    }

    public class MvxAsyncCommand<T> : MvxAsyncCommandBase, IMvxAsyncCommand<T>
    {
        private readonly Func<T, Task> _execute;

        /// <summary>
        /// Concurrent runs are always refused and there is no canExecute predicate, unlike
        /// MvvmCross's MvxAsyncCommand&lt;T&gt;, whose constructor takes both as optional
        /// arguments.
        /// </summary>
        public MvxAsyncCommand(Func<T, Task> execute) : base(false)
        {
            _execute = execute;
        }

        public bool CanExecute() => CanStart;

        public bool CanExecute(object? parameter) => CanStart;

        public void Execute() => Execute(default(T)!);

        public void Execute(object? parameter) => Execute(ToParameter<T>(parameter));

        public void Execute(T parameter) => FireAndForget(ExecuteAsync(parameter));

        public Task ExecuteAsync(T parameter) => CanStart ? Run(() => _execute(parameter)) : Task.CompletedTask;
    }
}
