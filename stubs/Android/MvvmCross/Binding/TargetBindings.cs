// Stand-in for MvvmCross's Android part (not served here): the target binding registry and how a view's binding is found by name (custom factories, then Android's own, then any settable property of that name).
using System.Reflection;
using System.Windows.Input;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.Target;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.UI;

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactoryRegistry
    {
        /// <summary>
        /// A binding of that name on a TView (or a subclass) is made by the creator.
        /// </summary>
        void RegisterCustomBindingFactory<TView>(string customName, Func<TView, IMvxTargetBinding> creator) where TView : class;

        bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding? binding);
    }

    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        readonly List<(Type ViewType, string Name, Func<object, IMvxTargetBinding> Creator)> _factories = new();

        public void RegisterCustomBindingFactory<TView>(string customName, Func<TView, IMvxTargetBinding> creator) where TView : class
            => _factories.Add((typeof(TView), customName, target => creator((TView)target)));

        // Of the factories for that name whose view type fits, the one for the most derived type wins.
        public bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding? binding)
        {
            var factory = _factories
                .Where(f => f.Name == targetName && f.ViewType.IsInstanceOfType(target))
                .OrderByDescending(f => Depth(f.ViewType))
                .Select(f => f.Creator)
                .FirstOrDefault();
            binding = factory?.Invoke(target);
            return binding != null;
        }

        static int Depth(Type type)
        {
            var depth = 0;
            for (var t = type; t != null; t = t.BaseType)
                depth++;
            return depth;
        }
    }
}

namespace MvvmCross.Platforms.Android.Binding.Target
{
    using MvvmCross.Binding.Bindings.Target.Construction;

    internal static class MvxTargetBindingFactory
    {
        public static IMvxTargetBinding? Create(object target, string name)
        {
            if (Mvx.IoCProvider?.TryResolve(out IMvxTargetBindingFactoryRegistry registry) == true
                && registry.TryCreateBinding(target, name, out var custom))
                return custom;
            // Only four kinds of Android binding are built in here. MvvmCross's Android binding
            // builder registers more, such as a two-way Progress for a SeekBar; in this stub such
            // a name falls through to the one-way property binding below.
            switch (target, name)
            {
                case (View view, "Visibility" or "Visible" or "Hidden"):
                    return new MvxViewVisibilityTargetBinding(view, name);
                case (CompoundButton button, "Checked"):
                    return new MvxCompoundButtonCheckedTargetBinding(button);
                case (TextView textView, "Text"):
                    return new MvxTextViewTextTargetBinding(textView);
                case (View view, "Click"):
                    return new MvxViewClickTargetBinding(view);
            }
            return FindProperty(target.GetType(), name) is { CanWrite: true } property ? new MvxPropertyTargetBinding(target, property) : null;
        }

        // The name bound when a fluent binding gives no For(...).
        public static string DefaultName(object target) => target switch
        {
            MvxRecyclerView or MvxLinearLayout => "ItemsSource",
            Button => "Click",
            TextView => "Text",
            _ => throw new InvalidOperationException($"No default binding name for {target.GetType().Name}: give it with For(...)"),
        };

        // The most derived declaration, so a property hidden with "new" is not ambiguous.
        internal static PropertyInfo? FindProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
                if (t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) is { } property)
                    return property;
            return null;
        }
    }

    internal sealed class MvxPropertyTargetBinding : MvxConvertingTargetBinding
    {
        readonly PropertyInfo _property;

        public MvxPropertyTargetBinding(object target, PropertyInfo property) : base(target) => _property = property;

        public override Type TargetValueType => _property.PropertyType;

        protected override void SetValueImpl(object target, object? value) => _property.SetValue(target, value);
    }

    // "Click": a tap runs the command, and the view is enabled only while the command can execute.
    internal sealed class MvxViewClickTargetBinding : MvxAndroidTargetBinding
    {
        ICommand? _command;
        IDisposable? _canExecuteSubscription;

        public MvxViewClickTargetBinding(View view) : base(view) => view.Click += OnClick;

        public override Type TargetValueType => typeof(ICommand);

        protected override void SetValueImpl(object target, object? value)
        {
            _canExecuteSubscription?.Dispose();
            _command = value as ICommand;
            if (_command != null)
                _canExecuteSubscription = MvvmCross.Binding.Bindings.MvxWeakSubscription<MvxViewClickTargetBinding>.OnCanExecuteChanged(_command, this, static binding => binding.RefreshEnabled());
            RefreshEnabled();
        }

        void RefreshEnabled() => ((View)Target).Enabled = _command?.CanExecute(null) == true;

        void OnClick(object? sender, EventArgs e)
        {
            if (_command?.CanExecute(null) == true)
                _command.Execute(null);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (!isDisposing)
                return;
            ((View)Target).Click -= OnClick;
            _canExecuteSubscription?.Dispose();
        }
    }

    // "Text" of a TextView; an EditText (or a subclass) reports each edit back, so its default mode is two-way.
    internal sealed class MvxTextViewTextTargetBinding : MvxAndroidTargetBinding
    {
        bool _subscribed;

        public MvxTextViewTextTargetBinding(TextView view) : base(view)
        {
        }

        public override Type TargetValueType => typeof(string);

        public override MvxBindingMode DefaultMode => Target is EditText ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object? value) => ((TextView)target).Text = (string?)value;

        public override void SubscribeToEvents()
        {
            ((TextView)Target).AfterTextChanged += OnAfterTextChanged;
            _subscribed = true;
        }

        void OnAfterTextChanged(object? sender, TextView.AfterTextChangedEventArgs e) => FireValueChanged(((TextView)Target).Text);

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _subscribed)
                ((TextView)Target).AfterTextChanged -= OnAfterTextChanged;
        }
    }

    // "Checked" of a check box or switch, two-way: each change the user makes is reported back.
    internal sealed class MvxCompoundButtonCheckedTargetBinding : MvxAndroidTargetBinding
    {
        bool _subscribed;

        public MvxCompoundButtonCheckedTargetBinding(CompoundButton view) : base(view)
        {
        }

        public override Type TargetValueType => typeof(bool);

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object? value) => ((CompoundButton)target).Checked = (bool)value!;

        public override void SubscribeToEvents()
        {
            ((CompoundButton)Target).CheckedChange += OnCheckedChange;
            _subscribed = true;
        }

        void OnCheckedChange(object? sender, CompoundButton.CheckedChangeEventArgs e) => FireValueChanged(e.IsChecked);

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _subscribed)
                ((CompoundButton)Target).CheckedChange -= OnCheckedChange;
        }
    }

    // "Visibility" takes the visibility converters' MvxVisibility, a ViewStates or a bool; "Visible" shows on true,
    // "Hidden" hides on true. Hiding is Gone.
    internal sealed class MvxViewVisibilityTargetBinding : MvxAndroidTargetBinding
    {
        readonly bool _hidden;

        public MvxViewVisibilityTargetBinding(View view, string name) : base(view) => _hidden = name == "Hidden";

        protected override void SetValueImpl(object target, object? value)
        {
            var shown = value switch
            {
                ViewStates state => state == ViewStates.Visible,
                MvxVisibility visibility => visibility == MvxVisibility.Visible,
                bool flag => flag != _hidden,
                null => _hidden,
                _ => !_hidden,
            };
            ((View)target).Visibility = value is ViewStates states ? states : shown ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
