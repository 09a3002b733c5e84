// Stand-in for MvvmCross's Android part (not served here): a binding between a source property path (watched through INotifyPropertyChanged at every step) and a target binding, through an optional value converter.
using System.ComponentModel;
using System.Globalization;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Converters;
using MvvmCross.Logging;
using MvvmCross.Platforms.Android.Binding.Target;

namespace MvvmCross.Binding.Bindings
{
    /// <summary>
    /// A binding that follows the data context of the binding context holding it.
    /// </summary>
    public interface IMvxUpdateableBinding : IDisposable
    {
        object? DataContext { set; }
    }

    internal sealed class MvxBindingDescription
    {
        public string? TargetName { get; set; }

        // Dotted property names from the data context; empty binds the data context itself.
        public string SourcePath { get; set; } = string.Empty;

        public MvxValueConverter? Converter { get; set; }

        public string? ConverterName { get; set; }

        public object? ConverterParameter { get; set; }

        public override string ToString() => $"{TargetName} {SourcePath}";
    }

    internal sealed class MvxFullBinding : IMvxUpdateableBinding
    {
        readonly MvxBindingDescription _description;
        readonly IMvxTargetBinding _target;
        readonly MvxValueConverter? _converter;
        MvxSourcePath? _source;
        bool _updatingTarget;

        MvxFullBinding(MvxBindingDescription description, IMvxTargetBinding target)
        {
            _description = description;
            _target = target;
            _converter = description.Converter ?? FindConverter(description.ConverterName);
            // The mode here is always the target's DefaultMode. In MvvmCross, a Mode given in the
            // binding text (OneTime, OneWayToSource and others) overrides it, while this stub has
            // only TwoWay and OneWay and never reads a mode from the text.
            if (target.DefaultMode == MvxBindingMode.TwoWay)
            {
                target.ValueChanged += OnTargetValueChanged;
                target.SubscribeToEvents();
            }
        }

        // Null (and a logged error) when the target has no binding of that name, as MvvmCross logs and skips it.
        public static MvxFullBinding? Create(object target, MvxBindingDescription description)
        {
            var name = description.TargetName ?? MvxTargetBindingFactory.DefaultName(target);
            description.TargetName = name;
            var targetBinding = MvxTargetBindingFactory.Create(target, name);
            if (targetBinding != null)
                return new MvxFullBinding(description, targetBinding);
            MvxLogHost.Default?.LogError("MvxBind: {Target} has no bindable {Name} (binding {Binding})", target.GetType().Name, name, description);
            return null;
        }

        public object? DataContext
        {
            set
            {
                _source?.Dispose();
                _source = value == null ? null : new MvxSourcePath(value, _description.SourcePath, this);
                UpdateTarget();
            }
        }

        internal void OnSourceChanged() => UpdateTarget();

        // A path that cannot be followed to its end (a null on the way) leaves the target as it is.
        void UpdateTarget()
        {
            if (_source == null || !_source.TryGetValue(out var value))
                return;
            try
            {
                if (_converter != null)
                    value = _converter.Convert(value!, _target.TargetValueType, _description.ConverterParameter!, CultureInfo.CurrentUICulture);
                _updatingTarget = true;
                _target.SetValue(value);
            }
            catch (Exception e)
            {
                MvxLogHost.Default?.LogError(e, "MvxBind: setting {Binding} failed", _description);
            }
            finally
            {
                _updatingTarget = false;
            }
        }

        // An edit goes back as it is (no converter of the app converts back).
        void OnTargetValueChanged(object? sender, MvxTargetChangedEventArgs e)
        {
            if (_updatingTarget || _source == null)
                return;
            try
            {
                _source.TrySetValue(e.Value);
            }
            catch (Exception exception)
            {
                MvxLogHost.Default?.LogError(exception, "MvxBind: updating the source of {Binding} failed", _description);
            }
        }

        static MvxValueConverter? FindConverter(string? name)
        {
            if (name == null)
                return null;
            if (Mvx.IoCProvider?.TryResolve(out IMvxValueConverterRegistry registry) == true && registry.Find(name) is { } converter)
                return converter;
            MvxLogHost.Default?.LogError("MvxBind: no value converter named {Name}", name);
            return null;
        }

        public void Dispose()
        {
            _source?.Dispose();
            _source = null;
            _target.ValueChanged -= OnTargetValueChanged;
            _target.Dispose();
        }
    }

    /// <summary>
    /// Follows a dotted property path from a root object, listening (weakly) to PropertyChanged of each object on the
    /// way; a change of any step re-follows the path and tells the binding.
    /// </summary>
    internal sealed class MvxSourcePath : IDisposable
    {
        readonly object _root;
        readonly string[] _steps;
        readonly WeakReference<MvxFullBinding> _binding;
        readonly List<IDisposable> _subscriptions = new();

        public MvxSourcePath(object root, string path, MvxFullBinding binding)
        {
            _root = root;
            // In this stub a step is only a property name split at dots, so an indexer step such
            // as Items[0] is looked up as a property of that whole name. MvvmCross source paths
            // also read indexers.
            _steps = path.Split('.', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            _binding = new WeakReference<MvxFullBinding>(binding);
            Subscribe();
        }

        public bool TryGetValue(out object? value)
        {
            value = _root;
            for (var i = 0; i < _steps.Length; i++)
            {
                if (value == null || MvxTargetBindingFactory.FindProperty(value.GetType(), _steps[i]) is not { CanRead: true } property)
                    return false;
                value = property.GetValue(value);
            }
            return true;
        }

        public void TrySetValue(object? value)
        {
            if (_steps.Length == 0)
                return;
            object? parent = _root;
            for (var i = 0; i < _steps.Length - 1 && parent != null; i++)
                parent = MvxTargetBindingFactory.FindProperty(parent.GetType(), _steps[i])?.GetValue(parent);
            if (parent != null && MvxTargetBindingFactory.FindProperty(parent.GetType(), _steps[^1]) is { CanWrite: true } property)
                property.SetValue(parent, MvxConvertingTargetBinding.MakeSafeValue(value, property.PropertyType));
        }

        void Subscribe()
        {
            object? current = _root;
            for (var i = 0; i < _steps.Length && current != null; i++)
            {
                if (current is INotifyPropertyChanged notifying)
                    _subscriptions.Add(MvxWeakSubscription<MvxSourcePath>.OnPropertyChanged(notifying, this, _steps[i], static (path, step, e) => path.OnPropertyChanged(step, e)));
                current = MvxTargetBindingFactory.FindProperty(current.GetType(), _steps[i])?.GetValue(current);
            }
        }

        // An empty name means every property changed.
        void OnPropertyChanged(string step, PropertyChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != step)
                return;
            Dispose();
            Subscribe();
            if (_binding.TryGetTarget(out var binding))
                binding.OnSourceChanged();
        }

        public void Dispose()
        {
            foreach (var subscription in _subscriptions)
                subscription.Dispose();
            _subscriptions.Clear();
        }
    }

    /// <summary>
    /// An event subscription that does not keep its owner alive: once the owner is collected, the next event unsubscribes.
    /// </summary>
    internal sealed class MvxWeakSubscription<TOwner> : IDisposable where TOwner : class
    {
        readonly WeakReference<TOwner> _owner;
        Action? _unsubscribe;

        MvxWeakSubscription(TOwner owner) => _owner = new WeakReference<TOwner>(owner);

        public static IDisposable OnPropertyChanged(INotifyPropertyChanged source, TOwner owner, string step, Action<TOwner, string, PropertyChangedEventArgs> onChanged)
        {
            var subscription = new MvxWeakSubscription<TOwner>(owner);
            PropertyChangedEventHandler handler = (_, e) =>
            {
                if (subscription.Owner() is { } target)
                    onChanged(target, step, e);
            };
            source.PropertyChanged += handler;
            subscription._unsubscribe = () => source.PropertyChanged -= handler;
            return subscription;
        }

        public static IDisposable OnCanExecuteChanged(ICommand source, TOwner owner, Action<TOwner> onChanged)
        {
            var subscription = new MvxWeakSubscription<TOwner>(owner);
            EventHandler handler = (_, _) =>
            {
                if (subscription.Owner() is { } target)
                    onChanged(target);
            };
            source.CanExecuteChanged += handler;
            subscription._unsubscribe = () => source.CanExecuteChanged -= handler;
            return subscription;
        }

        TOwner? Owner()
        {
            if (_owner.TryGetTarget(out var owner))
                return owner;
            Dispose();
            return null;
        }

        public void Dispose()
        {
            _unsubscribe?.Invoke();
            _unsubscribe = null;
        }
    }
}
