/*
 * Sets up the MvvmCross start of the Android app: the presenter, the platform services registered
 * before the core resolves them, one navigation service under two interfaces, and the custom
 * binding targets by name. Each override calls its base first, then adds to it.
 * InitializeNavigationService builds the navigation service through the container, so its
 * constructor parameters resolve from the registrations already made.
 */
using Android.Provider;
using Google.Android.Material.Tabs;
using Google.Android.Material.TextField;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using Talvotor.Android.Base.Bindings;
using Talvotor.Android.Bindings;
using Talvotor.Android.Presenter;
using Talvotor.Android.Services;
using Talvotor.Android.Services.Mock;
using Talvotor.Core;
using Talvotor.Core.Services;
using Talvotor.Core.Services.Navigation;
using Talvotor.Core.Services.UserDialogs;

namespace Talvotor.Android;

/// <summary>
/// The app's presenter and navigation, the platform services the core resolves, and the custom target bindings.
/// </summary>
public class Setup : MvxAndroidSetup<Talvotor.Core.App>
{
    /// <summary>
    /// The presenter gets the assemblies the base setup scans for views, so it can read each
    /// fragment's presentation attribute.
    /// </summary>
    protected override IMvxAndroidViewPresenter CreateViewPresenter() => new AppPresenter(AndroidViewAssemblies);

    protected override void InitializeFirstChance(IMvxIoCProvider iocProvider)
    {
        base.InitializeFirstChance(iocProvider);

        // Each service is created here, once, rather than on first resolve.
        iocProvider.RegisterSingleton<IUserDialogs>(new UserDialogs());
        iocProvider.RegisterSingleton<IAnalyticsService>(new MockAnalyticsService());
        iocProvider.RegisterSingleton<ISystemService>(new SystemService());
        iocProvider.RegisterSingleton<ILauncher>(new Launcher());
        // Any ILogger<T> resolves to a NullLogger<T>, so log calls are accepted and discarded.
        iocProvider.RegisterType(typeof(ILogger<>), typeof(NullLogger<>));

        // Sent with most API calls.
        AppSettings.DeviceId = Settings.Secure.GetString(ApplicationContext!.ContentResolver, Settings.Secure.AndroidId) ?? string.Empty;
    }

    protected override IMvxNavigationService InitializeNavigationService(IMvxIoCProvider iocProvider)
    {
        var navigationService = iocProvider.IoCConstruct<NavigationService>();
        // One instance goes under both interfaces, so MvvmCross and the core's own navigation
        // calls reach the same service.
        iocProvider.RegisterSingleton<IMvxNavigationService>(navigationService);
        iocProvider.RegisterSingleton<INavigationService>(navigationService);
        return navigationService;
    }

    protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
    {
        base.FillTargetFactories(registry);

        // Each factory is keyed by view type and property name; for example, binding "Error" on a
        // TextInputLayout builds an ErrorTextInputLayoutBinding for that view.
        registry.RegisterCustomBindingFactory<TextView>("Background", view => new BackgroundTextViewBinding(view));
        registry.RegisterCustomBindingFactory<TextInputLayout>("Error", view => new ErrorTextInputLayoutBinding(view));
        registry.RegisterCustomBindingFactory<View>("Focus", view => new FocusViewBinding(view));
        registry.RegisterCustomBindingFactory<TextView>("Lines", view => new LinesTextViewBinding(view));
        registry.RegisterCustomBindingFactory<TabLayout.Tab>("Text", tab => new MvxTabItemTextTargetBinding(tab));
        registry.RegisterCustomBindingFactory<TextView>("StrikeThrough", view => new StrikeThroughTextViewBinding(view));
        registry.RegisterCustomBindingFactory<TextView>("TypefaceStyle", view => new TypefaceStyleTextViewBinding(view));
    }
}
