// Stand-in for MvvmCross (not served here): a small IoC container with constructor injection, per-call types, singletons (made now or on first use) and open generic registrations.
using System.Reflection;

namespace MvvmCross.IoC
{
    public class MvxIoCProvider : IMvxIoCProvider
    {
        private readonly object _lock = new();
        private readonly Dictionary<Type, Func<object>> _factories = new();
        private readonly Dictionary<Type, Type> _openGenerics = new();

        public static IMvxIoCProvider Initialize()
        {
            var provider = new MvxIoCProvider();
            Mvx.IoCProvider = provider;
            provider.RegisterSingleton<IMvxIoCProvider>(provider);
            return provider;
        }

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            if (TryResolve(type, out var resolved))
                return resolved!;
            // Failures here and in IoCConstruct throw InvalidOperationException, where MvvmCross's
            // container throws its own MvxIoCResolveException.
            throw new InvalidOperationException($"Failed to resolve type {type.FullName}");
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            var found = TryResolve(typeof(T), out var value);
            resolved = (T)value!;
            return found;
        }

        public bool TryResolve(Type type, out object? resolved)
        {
            Func<object>? factory;
            Type? openImplementation = null;
            lock (_lock)
            {
                if (!_factories.TryGetValue(type, out factory) && type.IsGenericType)
                    _openGenerics.TryGetValue(type.GetGenericTypeDefinition(), out openImplementation);
            }

            if (factory != null)
            {
                resolved = factory();
                return true;
            }
            if (openImplementation != null)
            {
                resolved = IoCConstruct(openImplementation.MakeGenericType(type.GetGenericArguments()));
                return true;
            }
            resolved = null;
            return false;
        }

        public T IoCConstruct<T>() where T : class => (T)IoCConstruct(typeof(T));

        /// <summary>
        /// Builds the type through its public constructor with the most parameters that can all be resolved.
        /// </summary>
        public object IoCConstruct(Type type)
        {
            var constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length);
            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                var arguments = new object?[parameters.Length];
                var resolvedAll = true;
                for (var i = 0; i < parameters.Length && resolvedAll; i++)
                {
                    // There is no cycle check: if two registered types each take the other in
                    // their constructors, these calls recurse until the stack overflows, whereas
                    // MvvmCross's container can detect such circular references.
                    if (TryResolve(parameters[i].ParameterType, out var argument))
                        arguments[i] = argument;
                    else if (parameters[i].HasDefaultValue)
                        arguments[i] = parameters[i].DefaultValue;
                    else
                        resolvedAll = false;
                }
                if (resolvedAll)
                    return constructor.Invoke(arguments);
            }
            throw new InvalidOperationException($"Failed to construct {type.FullName}: no constructor whose parameters resolve");
        }

        public void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom =>
            RegisterType(typeof(TFrom), typeof(TTo));

        public void RegisterType(Type tFrom, Type tTo)
        {
            if (tFrom.IsGenericTypeDefinition)
            {
                lock (_lock)
                    _openGenerics[tFrom] = tTo;
                return;
            }
            Register(tFrom, () => IoCConstruct(tTo));
        }

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class =>
            Register(typeof(TInterface), () => theObject);

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
        {
            var instance = new Lazy<TInterface>(theConstructor);
            Register(typeof(TInterface), () => instance.Value);
        }

        public void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface =>
            RegisterSingleton<TInterface>(() => IoCConstruct<TType>());

        private void Register(Type type, Func<object> factory)
        {
            lock (_lock)
                _factories[type] = factory;
        }
    }
}
