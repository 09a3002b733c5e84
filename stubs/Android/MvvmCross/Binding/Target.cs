// Stand-in for MvvmCross's Android part (not served here): binding modes and the target side of a binding (the view end that a value is set on, and that reports edits back).
using System.Globalization;
using MvvmCross.Binding.Bindings.Target;

namespace MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        TwoWay,
        OneWay,
    }
}

namespace MvvmCross.Binding.Bindings.Target
{
    public class MvxTargetChangedEventArgs : EventArgs
    {
        public MvxTargetChangedEventArgs(object? value) => Value = value;

        public object? Value { get; }
    }

    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetValueType { get; }

        MvxBindingMode DefaultMode { get; }

        event EventHandler<MvxTargetChangedEventArgs>? ValueChanged;

        void SetValue(object? value);

        /// <summary>
        /// Called once by a two-way binding: from then on edits of the target raise ValueChanged.
        /// </summary>
        void SubscribeToEvents();
    }

    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        protected MvxTargetBinding(object target) => Target = target;

        protected object Target { get; }

        public virtual Type TargetValueType => typeof(object);

        public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public event EventHandler<MvxTargetChangedEventArgs>? ValueChanged;

        public abstract void SetValue(object? value);

        public virtual void SubscribeToEvents()
        {
        }

        protected void FireValueChanged(object? newValue) => ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(newValue));

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
        }
    }

    /// <summary>
    /// Sets a value made safe for TargetValueType (null becomes the default of a value type, numbers and enums are
    /// converted, anything becomes its text for a string), then hands it to SetValueImpl.
    /// </summary>
    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        protected MvxConvertingTargetBinding(object target) : base(target)
        {
        }

        public override void SetValue(object? value) => SetValueImpl(Target, MakeSafeValue(value, TargetValueType));

        protected abstract void SetValueImpl(object target, object? value);

        internal static object? MakeSafeValue(object? value, Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null)
                return type.IsValueType && underlying == type ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (underlying == typeof(string))
                return value.ToString();
            try
            {
                if (underlying.IsEnum)
                    return value is string name ? Enum.Parse(underlying, name, true) : Enum.ToObject(underlying, value);
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying))
                    return System.Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture);
            }
            catch (Exception e) when (e is FormatException or InvalidCastException or OverflowException or ArgumentException)
            {
            }
            return value;
        }
    }
}

namespace MvvmCross.Platforms.Android.Binding.Target
{
    public abstract class MvxAndroidTargetBinding : MvxConvertingTargetBinding
    {
        protected MvxAndroidTargetBinding(object target) : base(target)
        {
        }
    }
}
