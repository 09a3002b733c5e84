// Stand-in for MvvmCross (not served here): property change notification, raised through the view dispatcher when one is registered.
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using MvvmCross.Logging;
using MvvmCross.Views;

namespace MvvmCross.ViewModels
{
    public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Stores the value and raises PropertyChanged; returns false (raising nothing) when the value is unchanged.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        public Task RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var body = property.Body is UnaryExpression { NodeType: ExpressionType.Convert } convert ? convert.Operand : property.Body;
            if (body is not MemberExpression member)
                throw new ArgumentException("The expression must name a property", nameof(property));
            return RaisePropertyChanged(member.Member.Name);
        }

        public Task RaisePropertyChanged([CallerMemberName] string whichProperty = "") =>
            InvokeOnMainThreadAsync(() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(whichProperty)), false);

        /// <summary>
        /// An empty property name tells listeners that every property changed.
        /// </summary>
        public Task RaiseAllPropertiesChanged() => RaisePropertyChanged(string.Empty);

        /// <summary>
        /// Does not wait for a dispatcher that queues the action.
        /// </summary>
        protected void InvokeOnMainThread(Action action, bool maskExceptions = true) =>
            _ = InvokeOnMainThreadAsync(action, maskExceptions);

        /// <summary>
        /// There is no UI thread here: the action runs through the registered view dispatcher, else directly
        /// (then an exception is logged with maskExceptions, else thrown to the caller).
        /// </summary>
        protected Task InvokeOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            if (Mvx.IoCProvider?.TryResolve(out IMvxViewDispatcher dispatcher) == true)
                return dispatcher.ExecuteOnMainThreadAsync(action, maskExceptions);
            try
            {
                action();
            }
            catch (Exception e) when (maskExceptions)
            {
                MvxLogHost.Default?.LogError(e, "Exception masked on the main thread");
            }
            return Task.CompletedTask;
        }
    }
}
