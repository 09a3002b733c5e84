/*
 * Shared base for the app's view models. It resolves navigation, messaging and dialog services
 * from the MvvmCross IoC container at construction and exposes bindable Title and IsLoading.
 * Initialize starts BackgroundInitialize on the thread pool. Title survives state loss by being
 * written to the bundle and read back.
 */
using Talvotor.Core.Extensions;
using Talvotor.Core.Services.Navigation;
using Talvotor.Core.Services.UserDialogs;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Base;

public partial class BaseViewModel : MvxViewModel, IBaseViewModel
{
    private string _title;
    protected INavigationService NavigationService { get; init; }
    protected IMvxMessenger Messenger { get; init; }
    protected IUserDialogs UserDialogs { get; init; }

    // Подобные объявления `CancellationTokenSource` у viewmodel'ей необходимы, чтобы потом вызывать `event`/`command`
    // в конце жизненного цикла страницы (лучше это делать в `ViewDisappeared` или `UnBind`)
    protected CancellationTokenSource OnUnbindCTS = new();

    #region Properties
    public virtual string Title
    {
        get { return _title; }
        set { SetProperty(ref _title, value); }
    }

    private bool _isLoading;

    public virtual bool IsLoading
    {
        get { return _isLoading; }
        set { SetProperty(ref _isLoading, value); }
    }
    #endregion

    #region Constructor
    internal BaseViewModel()
    {
        // The container must already hold these registrations when any derived view model is
        // constructed.
        NavigationService = Mvx.IoCProvider.Resolve<INavigationService>();
        Messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
        UserDialogs = Mvx.IoCProvider.Resolve<IUserDialogs>();
        _title = string.Empty;
    }
    #endregion

    public override Task Initialize()
    {
        // The task is not awaited, so navigation continues while BackgroundInitialize still runs,
        // and overrides execute off the main thread.
        Task.Run(BackgroundInitialize);
        return Task.CompletedTask;
    }

    protected virtual Task BackgroundInitialize()
    {
        return Task.CompletedTask;
    }

    #region Save/Restore state
    protected override void SaveStateToBundle(IMvxBundle bundle)
    {
        bundle.Data[nameof(Title)] = Title;
        base.SaveStateToBundle(bundle);
    }

    protected override void ReloadFromBundle(IMvxBundle state)
    {
        base.ReloadFromBundle(state);
        // Falls back to an empty string when the bundle has no Title entry, matching the
        // constructor default.
        Title = state.Data.Get(nameof(Title), string.Empty);
    }
    #endregion

    protected virtual void OnException(Exception ex) { }
}
