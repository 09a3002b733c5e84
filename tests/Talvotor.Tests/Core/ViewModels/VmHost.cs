// Test helper: the container as App.Initialize() and the Android Setup fill it, with doubles for the platform and the backend.
using System.Reflection;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Talvotor.Core;
using Talvotor.Core.Services;
using Talvotor.Core.Services.Navigation;
using Talvotor.Core.Services.UserDialogs;

namespace Talvotor.Tests.Core.ViewModels;

internal sealed class VmHost : IMvxViewPresenter
{
    /// <summary>
    /// Every view model the navigation service presents, in order; Last&lt;T&gt; reads from this
    /// list.
    /// </summary>
    public List<IMvxViewModel> Shown { get; } = new();
    /// <summary>
    /// View models that navigation closed, in order, so tests can wait for a screen to close.
    /// </summary>
    public List<IMvxViewModel> Closed { get; } = new();
    public Fake<IUserDialogs> Dialogs { get; } = new();
    public Fake<IAnalyticsService> Analytics { get; } = new();
    public IMvxIoCProvider Ioc { get; }
    /// <summary>
    /// Resolved on each access, so it returns whichever messenger is registered at that moment.
    /// </summary>
    public IMvxMessenger Messenger => Ioc.Resolve<IMvxMessenger>();

    public VmHost()
    {
        // Each host writes a freshly generated temp path into this variable, so hosts created by
        // different tests don't share one path.
        Environment.SetEnvironmentVariable("MAUI_PREFERENCES_DIR", Path.Combine(Path.GetTempPath(), $"talvotor-vm-tests-{Guid.NewGuid()}"));
        Ioc = MvxIoCProvider.Initialize();
        // The app's own registrations go in first; the singletons below are registered after it so
        // that they take the place of the app's for the same types.
        new App().Initialize();
        // The dispatcher is given this host, so every show and close that goes through navigation
        // lands in Show and Close below.
        var navigation = new NavigationService(new MvxViewModelLoader(Ioc), new MvxViewDispatcher(this), Ioc);
        Ioc.RegisterSingleton<IMvxNavigationService>(navigation);
        // Both interfaces resolve to one instance, so code that uses either of them shares the
        // same navigation.
        Ioc.RegisterSingleton<INavigationService>(navigation);
        Ioc.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
        Ioc.RegisterSingleton(Dialogs.Object);
        Ioc.RegisterSingleton(Analytics.Object);
    }

    /// <summary>
    /// Call this before the code under test resolves T, because the fake takes effect only for
    /// resolutions made after it is registered.
    /// </summary>
    public Fake<T> Replace<T>() where T : class
    {
        var fake = new Fake<T>();
        Ioc.RegisterSingleton(fake.Object);
        return fake;
    }

    /// <summary>
    /// Throws if no view model of type T has been shown.
    /// </summary>
    public T Last<T>() => Shown.OfType<T>().Last();

    public Task<bool> Show(MvxViewModelRequest request)
    {
        // Expects instance requests; the cast throws for any other kind of request.
        Shown.Add(((MvxViewModelInstanceRequest)request).ViewModelInstance);
        return Task.FromResult(true);
    }

    public Task<bool> Close(IMvxViewModel viewModel)
    {
        Closed.Add(viewModel);
        return Task.FromResult(true);
    }

    public Task<bool> ChangePresentation(MvxPresentationHint hint) => Task.FromResult(true);

    /// <summary>
    /// Waits for work the view models start on the thread pool.
    /// </summary>
    public static async Task Until(Func<bool> condition)
    {
        // Makes up to 200 checks at least 10 ms apart, so it waits about two seconds or more
        // before giving up; the final assert then reports the failure.
        for (var i = 0; i < 200 && !condition(); i++)
        {
            await Task.Delay(10);
        }
        Assert.True(condition());
    }
}

/// <summary>
/// A double of an interface: records every call and answers with the answer set for the method's name,
/// else with an empty result (a completed task, default values).
/// </summary>
internal sealed class Fake<T> where T : class
{
    /// <summary>
    /// Keyed by method name only, so overloads with the same name share one answer; a later On for
    /// that name replaces the earlier answer.
    /// </summary>
    private readonly Dictionary<string, Func<object?[], object?>> _answers = new();

    public T Object { get; }
    public List<(string Method, object?[] Args)> Calls { get; } = new();

    public Fake()
    {
        // DispatchProxy.Create needs the proxy type to be public, not sealed and to have a
        // parameterless constructor; the handler is wired right after creation, before any call
        // can arrive.
        Object = DispatchProxy.Create<T, Proxy>();
        ((Proxy)(object)Object).Handler = Invoke;
    }

    public Fake<T> On(string method, Func<object?[], object?> answer)
    {
        _answers[method] = answer;
        return this;
    }

    /// <summary>
    /// Returns the arguments of the latest call to the method and throws if the method was never
    /// called.
    /// </summary>
    public object?[] Args(string method) => Calls.Last(c => c.Method == method).Args;

    private object? Invoke(MethodInfo method, object?[] args)
    {
        // Calls may arrive from several threads, so the list is locked while a call is added.
        lock (Calls)
        {
            Calls.Add((method.Name, args));
        }
        var type = method.ReturnType;
        if (_answers.TryGetValue(method.Name, out var answer))
        {
            var value = answer(args);
            // An answer for a Task<T> method may return the bare T, which is then wrapped with
            // Task.FromResult<T>: for example, a List<Filter> answer for a Task<List<Filter>>
            // method comes back as a completed task. Task answers, and answers for other return
            // types, pass through unchanged.
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>) && value is not Task
                ? typeof(Task).GetMethod(nameof(Task.FromResult))!.MakeGenericMethod(type.GenericTypeArguments[0]).Invoke(null, new[] { value })
                : value;
        }
        // With no answer set, a plain Task completes at once.
        if (type == typeof(Task))
        {
            return Task.CompletedTask;
        }
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
        {
            var result = type.GenericTypeArguments[0];
            // Without an answer, a Task<T> completes with default(T): a new zero value for value
            // types and null for reference types.
            return typeof(Task).GetMethod(nameof(Task.FromResult))!.MakeGenericMethod(result)
                .Invoke(null, new[] { result.IsValueType ? Activator.CreateInstance(result) : null });
        }
        // Value-returning methods get a default instance; void and reference-type methods get
        // null.
        return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
    }

    public class Proxy : DispatchProxy
    {
        public Func<MethodInfo, object?[], object?> Handler { get; set; } = null!;
        /// <summary>
        /// Null args, as from a parameterless call, become an empty array, so answers can always
        /// index into args.
        /// </summary>
        protected override object? Invoke(MethodInfo? targetMethod, object?[]? args) => Handler(targetMethod!, args ?? Array.Empty<object?>());
    }
}
