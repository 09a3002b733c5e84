// Stand-in for MvvmCross (not served here): the IoC container's surface that the project calls.
namespace MvvmCross.IoC
{
    /// <summary>
    /// Declares only part of MvvmCross's IMvxIoCProvider, which also has members such as
    /// CanResolve&lt;T&gt;().
    /// </summary>
    public interface IMvxIoCProvider
    {
        T Resolve<T>() where T : class;
        bool TryResolve<T>(out T resolved) where T : class;
        T IoCConstruct<T>() where T : class;
        object IoCConstruct(Type type);
        void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;
        void RegisterType(Type tFrom, Type tTo);
        void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;
        void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class;
        void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface;
    }
}
