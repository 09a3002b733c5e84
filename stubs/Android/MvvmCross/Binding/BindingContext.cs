// Stand-in for MvvmCross's Android part (not served here): binding contexts (a data context and the bindings that follow it) and the fluent binding sets that views write their bindings with.
using System.Linq.Expressions;
using Microsoft.Extensions.Logging;
using MvvmCross.Binding.Bindings;
using MvvmCross.Converters;
using MvvmCross.Logging;

namespace MvvmCross.Binding.BindingContext
{
    /// <summary>
    /// Binding contexts that pass each new data context to their bindings and run delayed actions
    /// once a context exists, and fluent sets that collect binding descriptions and bind them in
    /// the owner's context when applied.
    /// </summary>
    public interface IMvxBindingContext
    {
        object? DataContext { get; set; }

        /// <summary>
        /// Runs the action once a data context is there: at once if it is, else when the first one is set.
        /// </summary>
        void DelayBind(Action action);

        void ClearAllBindings();
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    public class MvxBindingContext : IMvxBindingContext
    {
        readonly List<IMvxUpdateableBinding> _bindings = new();
        readonly List<Action> _delayedActions = new();
        object? _dataContext;

        public MvxBindingContext(object? dataContext = null) => _dataContext = dataContext;

        public object? DataContext
        {
            get => _dataContext;
            set
            {
                if (ReferenceEquals(_dataContext, value))
                    return;
                _dataContext = value;
                foreach (var binding in _bindings.ToList())
                    binding.DataContext = value;
                if (value != null)
                    RunDelayedActions();
            }
        }

        public void DelayBind(Action action)
        {
            _delayedActions.Add(action);
            if (_dataContext != null)
                RunDelayedActions();
        }

        public void ClearAllBindings()
        {
            foreach (var binding in _bindings)
                binding.Dispose();
            _bindings.Clear();
        }

        void RunDelayedActions()
        {
            var actions = _delayedActions.ToList();
            _delayedActions.Clear();
            foreach (var action in actions)
                action();
        }

        // Binds the target as described, against the current data context; the binding is kept, given every later
        // data context, and disposed by ClearAllBindings.
        internal void Bind(object target, MvxBindingDescription description)
        {
            if (MvxFullBinding.Create(target, description) is not { } binding)
                return;
            _bindings.Add(binding);
            binding.DataContext = _dataContext;
        }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescriptionSet<TTarget, TSource> CreateBindingSet<TTarget, TSource>(this TTarget target)
            where TTarget : class, IMvxBindingContextOwner
            => new(target);

        public static void DelayBind(this IMvxBindingContextOwner owner, Action action) => owner.BindingContext.DelayBind(action);
    }

    /// <summary>
    /// Collects bindings; Apply (and Dispose, which applies) binds every one collected so far, each time it is called.
    /// </summary>
    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> : IDisposable
        where TOwningTarget : class, IMvxBindingContextOwner
    {
        readonly TOwningTarget _owner;
        readonly List<IMvxApplicable> _descriptions = new();

        public MvxFluentBindingDescriptionSet(TOwningTarget bindingContextOwner) => _owner = bindingContextOwner;

        public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget) where TChildTarget : class
        {
            var description = new MvxFluentBindingDescription<TChildTarget, TSource>(_owner, childTarget);
            _descriptions.Add(description);
            return description;
        }

        public virtual void Apply()
        {
            foreach (var description in _descriptions)
                description.Apply();
        }

        public void Dispose()
        {
            Apply();
            GC.SuppressFinalize(this);
        }
    }

    public interface IMvxApplicable
    {
        void Apply();
    }

    /// <summary>
    /// One binding of a set; Apply binds it (again, each time it is called) in the set owner's binding context.
    /// </summary>
    public class MvxFluentBindingDescription<TTarget, TSource> : IMvxApplicable where TTarget : class
    {
        readonly IMvxBindingContextOwner _owner;
        readonly TTarget? _target;
        readonly MvxBindingDescription _description = new();

        public MvxFluentBindingDescription(IMvxBindingContextOwner owner, TTarget? target)
        {
            _owner = owner;
            _target = target;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(string targetPropertyName)
        {
            _description.TargetName = targetPropertyName;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetPropertyPath) => For(PathOf(targetPropertyPath.Body));

        public MvxFluentBindingDescription<TTarget, TSource> To(string sourcePropertyPath)
        {
            _description.SourcePath = sourcePropertyPath;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourceProperty) => To(PathOf(sourceProperty.Body));

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(string converterName, object? converterParameter = null)
        {
            _description.ConverterName = converterName;
            _description.ConverterParameter = converterParameter;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(MvxValueConverter converter, object? converterParameter = null)
        {
            _description.Converter = converter;
            _description.ConverterParameter = converterParameter;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion<TValueConverter>(object? converterParameter = null)
            where TValueConverter : MvxValueConverter, new()
            => WithConversion(new TValueConverter(), converterParameter);

        public MvxFluentBindingDescription<TTarget, TSource> WithDictionaryConversion<TFrom, TTo>(IDictionary<TFrom, TTo> converterParameter) where TFrom : notnull
            => WithConversion(new MvxDictionaryValueConverter<TFrom, TTo>(), converterParameter);

        public void Apply()
        {
            if (_target == null)
            {
                MvxLogHost.Default?.LogError("MvxBind: the target of {Binding} is null", _description);
                return;
            }
            ((MvxBindingContext)_owner.BindingContext).Bind(_target, new MvxBindingDescription
            {
                TargetName = _description.TargetName,
                SourcePath = _description.SourcePath,
                Converter = _description.Converter,
                ConverterName = _description.ConverterName,
                ConverterParameter = _description.ConverterParameter,
            });
        }

        // vm => vm.A.B gives "A.B" (a boxing conversion around it is skipped).
        static string PathOf(Expression body)
        {
            var names = new List<string>();
            var current = body is UnaryExpression { NodeType: ExpressionType.Convert or ExpressionType.ConvertChecked } convert ? convert.Operand : body;
            while (current is MemberExpression member)
            {
                names.Insert(0, member.Member.Name);
                current = member.Expression;
            }
            if (current is not ParameterExpression)
                throw new ArgumentException($"A binding path must be a chain of properties: {body}");
            return string.Join('.', names);
        }
    }
}
