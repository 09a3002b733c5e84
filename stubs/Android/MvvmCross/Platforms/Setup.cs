// Stand-in for MvvmCross's Android part (not served here): the setup that builds the IoC container and the framework's services (loader, messenger, presenter and dispatcher, navigation, converters, target bindings) and initializes the app, and the Android application that runs it.
using System.Reflection;
using Android.Content;
using Android.Runtime;
using Microsoft.Extensions.Logging;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Plugin.Visibility;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Core
{
    public abstract class MvxAndroidSetup
    {
        public Context? ApplicationContext { get; private set; }

        public virtual void PlatformInitialize(global::Android.App.Application application) => ApplicationContext = application;

        /// <summary>
        /// The IoC container (Mvx.IoCProvider), the logger factory, and the top-activity tracker.
        /// </summary>
        public virtual void InitializePrimary()
        {
            var iocProvider = InitializeIoC();
            if (CreateLogFactory() is { } logFactory)
                iocProvider.RegisterSingleton(logFactory);
            iocProvider.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new MvxAndroidLifetimeMonitor());
        }

        /// <summary>
        /// In order: InitializeFirstChance, the Messenger plugin, the presenter (CreateViewPresenter) and its dispatcher (to the main thread),
        /// the view model loader, InitializeNavigationService, the value converters (FillValueConverters, with the
        /// Visibility plugin's) and target bindings (FillTargetFactories), the app (CreateApp, then its Initialize),
        /// InitializeLastChance.
        /// </summary>
        public virtual void InitializeSecondary()
        {
            var iocProvider = Mvx.IoCProvider!;
            InitializeFirstChance(iocProvider);
            iocProvider.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            var presenter = CreateViewPresenter();
            iocProvider.RegisterSingleton<IMvxViewPresenter>(presenter);
            iocProvider.RegisterSingleton(presenter);
            iocProvider.RegisterSingleton<IMvxViewDispatcher>(new MvxAndroidViewDispatcher(presenter));
            iocProvider.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader(iocProvider));
            InitializeNavigationService(iocProvider);

            var converters = new MvxValueConverterRegistry();
            FillValueConverters(converters);
            iocProvider.RegisterSingleton<IMvxValueConverterRegistry>(converters);
            var targetFactories = new MvxTargetBindingFactoryRegistry();
            FillTargetFactories(targetFactories);
            iocProvider.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(targetFactories);

            var app = CreateApp(iocProvider);
            iocProvider.RegisterSingleton(app);
            app.Initialize();
            InitializeLastChance(iocProvider);
        }

        protected virtual IMvxIoCProvider InitializeIoC() => MvxIoCProvider.Initialize();

        /// <summary>
        /// The factory MvxLogHost makes its logger from; none by default.
        /// </summary>
        protected virtual ILoggerFactory? CreateLogFactory() => null;

        protected virtual void InitializeFirstChance(IMvxIoCProvider iocProvider)
        {
        }

        protected virtual void InitializeLastChance(IMvxIoCProvider iocProvider)
        {
        }

        /// <summary>
        /// The assemblies the presenter looks for views in; the setup's own (the app's) by default.
        /// </summary>
        protected virtual IEnumerable<Assembly> AndroidViewAssemblies => [GetType().Assembly];

        protected virtual IMvxAndroidViewPresenter CreateViewPresenter() => new MvxAndroidViewPresenter(AndroidViewAssemblies);

        /// <summary>
        /// Registers an MvxNavigationService (built through the container) as IMvxNavigationService.
        /// </summary>
        protected virtual IMvxNavigationService InitializeNavigationService(IMvxIoCProvider iocProvider)
        {
            var navigationService = iocProvider.IoCConstruct<MvxNavigationService>();
            iocProvider.RegisterSingleton<IMvxNavigationService>(navigationService);
            return navigationService;
        }

        protected abstract IMvxApplication CreateApp(IMvxIoCProvider iocProvider);

        /// <summary>
        /// The assemblies whose converters are registered by name: the core app's and the setup's.
        /// </summary>
        protected abstract IEnumerable<Assembly> ValueConverterAssemblies { get; }

        protected virtual void FillValueConverters(IMvxValueConverterRegistry registry)
        {
            ((MvxValueConverterRegistry)registry).Fill(ValueConverterAssemblies);
            registry.AddOrOverwrite("Visibility", new MvxVisibilityValueConverter());
            registry.AddOrOverwrite("InvertedVisibility", new MvxInvertedVisibilityValueConverter());
        }

        /// <summary>
        /// Android's own bindings (Text, Visibility/Visible/Hidden, Checked, Click, and any settable property by its name)
        /// need no registration; custom ones are registered here.
        /// </summary>
        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
        }
    }

    public class MvxAndroidSetup<TApplication> : MvxAndroidSetup where TApplication : class, IMvxApplication, new()
    {
        protected override IMvxApplication CreateApp(IMvxIoCProvider iocProvider) => iocProvider.IoCConstruct<TApplication>();

        protected override IEnumerable<Assembly> ValueConverterAssemblies => [typeof(TApplication).Assembly, GetType().Assembly];
    }
}

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>
    /// The Android application: its OnCreate runs the setup (each application object once).
    /// </summary>
    public class MvxAndroidApplication<TMvxAndroidSetup, TApplication> : global::Android.App.Application
        where TMvxAndroidSetup : MvxAndroidSetup<TApplication>, new()
        where TApplication : class, IMvxApplication, new()
    {
        bool _initialized;

        public MvxAndroidApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            if (_initialized)
                return;
            _initialized = true;
            var setup = new TMvxAndroidSetup();
            setup.PlatformInitialize(this);
            setup.InitializePrimary();
            setup.InitializeSecondary();
        }
    }
}
