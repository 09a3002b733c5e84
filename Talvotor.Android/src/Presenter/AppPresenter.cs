using System.Reflection;
using AndroidX.Fragment.App;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Views.Base.Fragment.Tabs;
using Talvotor.Core.Model.Navigation.Hints;
using Talvotor.Core.ViewModels.Cabinet.Enter;

namespace Talvotor.Android.Presenter;

/// <summary>
/// Shows the app's fragments in the content frame of the activity by their presentation attribute: a root replaces
/// everything; a tab joins the tabs screen, or is selected when it is there; a push goes on the current tab, or over the fragment on top when the tabs
/// screen is not on top; a modal goes over everything. A fragment over another hides it until it closes. The core's
/// hints pop to the root, move to a tab or go back to the phone entry.
/// </summary>
public class AppPresenter : MvxAndroidViewPresenter
{
    private readonly Dictionary<Type, Func<MvxPresentationHint, bool>> _hintHandlers = new();

    public AppPresenter(IEnumerable<Assembly> androidViewAssemblies) : base(androidViewAssemblies)
    {
        AddHintHandler<PopToRootPresentationHint>(hint => PopToRoot(tabs =>
            tabs.CloseInnerFragments(hint.CloseAllTabs ? -1 : tabs.CurrentTab, hint.Animated)));
        AddHintHandler<MoveToTabPresentationHint>(hint => PopToRoot(tabs =>
        {
            if (hint.PopToRoot)
                tabs.CloseInnerFragments((int)hint.TabToNavigate, hint.Animated);
            tabs.MoveToTab((int)hint.TabToNavigate, hint.Animated);
        }));
        AddHintHandler<LoginPresentationHint>(_ =>
        {
            Mvx.IoCProvider!.Resolve<IMvxNavigationService>().Navigate<ByPhoneEnterViewModel>();
            return true;
        });
    }

    private static int ContentId => Resource.Id.content_frame;

    public override Task<bool> Show(MvxViewModelRequest request)
    {
        if (CurrentActivity is not { } activity)
            return Task.FromResult(false);

        var attribute = (MvxFragmentPresentationAttribute)GetPresentationAttribute(request);
        var manager = activity.SupportFragmentManager;
        var tabs = TopFragment(manager) as ITabsNavigation;
        switch (attribute)
        {
            case RootFragmentPresentationAttribute:
                ShowRoot(manager, CreateFragment(attribute.ViewType!, request), attribute);
                break;
            case TabFragmentPresentationAttribute tab:
                if (tabs == null)
                    return Task.FromResult(false);
                if (tabs.TabOf(attribute.ViewType!) is var index and >= 0)
                    tabs.MoveToTab(index);
                else
                    tabs.AddTab(CreateFragment(attribute.ViewType!, request), tab.Title, tab.IconRes);
                break;
            case TabPushFragmentPresentationAttribute when tabs != null:
                tabs.PushFragment(CreateFragment(attribute.ViewType!, request));
                break;
            default:
                ShowOver(manager, CreateFragment(attribute.ViewType!, request), attribute);
                break;
        }
        return Task.FromResult(true);
    }

    /// <summary>
    /// A pushed fragment of a tab leaves its tab; one over the activity leaves it and the one below shows again.
    /// A tab's root and the root stay.
    /// </summary>
    public override Task<bool> Close(IMvxViewModel viewModel)
    {
        if (CurrentActivity is not { } activity)
            return Task.FromResult(false);

        var manager = activity.SupportFragmentManager;
        var fragment = FindFragment(manager, viewModel);
        if (fragment == null)
            return base.Close(viewModel);
        if (fragment.ParentFragment is ITabsNavigation tabs)
            return Task.FromResult(tabs.CloseFragment(fragment));
        if (manager.Fragments.IndexOf(fragment) <= 0)
            return Task.FromResult(false);

        CloseOver(manager, fragment);
        return Task.FromResult(true);
    }

    public override Task<bool> ChangePresentation(MvxPresentationHint hint)
        => _hintHandlers.TryGetValue(hint.GetType(), out var handler)
            ? Task.FromResult(handler(hint))
            : base.ChangePresentation(hint);

    private void AddHintHandler<THint>(Func<THint, bool> handler) where THint : MvxPresentationHint
        => _hintHandlers[typeof(THint)] = hint => handler((THint)hint);

    private static Fragment? TopFragment(FragmentManager manager) => manager.Fragments.LastOrDefault(f => !f.IsHidden);

    private static void ShowRoot(FragmentManager manager, Fragment fragment, MvxFragmentPresentationAttribute attribute)
    {
        while (manager.PopBackStackImmediate())
        {
        }

        var transaction = manager.BeginTransaction();
        foreach (var shown in manager.Fragments)
            transaction.Remove(shown);
        transaction.Add(ContentId, fragment, attribute.Tag ?? attribute.ViewType!.Name).Commit();
    }

    private static void ShowOver(FragmentManager manager, Fragment fragment, MvxFragmentPresentationAttribute attribute)
    {
        var tag = attribute.Tag ?? attribute.ViewType!.Name;
        var transaction = manager.BeginTransaction();
        if (attribute.EnterAnimation != MvxFragmentPresentationAttribute.DefaultAnimation)
            transaction.SetCustomAnimations(attribute.EnterAnimation, attribute.ExitAnimation, attribute.PopEnterAnimation, attribute.PopExitAnimation);
        if (TopFragment(manager) is { } below)
            transaction.Hide(below);
        transaction.Add(ContentId, fragment, tag);
        if (attribute.AddToBackStack)
            transaction.AddToBackStack(tag);
        transaction.Commit();
    }

    /// <summary>
    /// The fragment on top that came with the last back stack entry is popped; any other is removed.
    /// </summary>
    private static void CloseOver(FragmentManager manager, Fragment fragment)
    {
        var onTop = ReferenceEquals(manager.Fragments.LastOrDefault(), fragment);
        if (onTop && manager.BackStackEntryCount > 0 && manager.GetBackStackEntryAt(manager.BackStackEntryCount - 1).Name == fragment.Tag)
        {
            manager.PopBackStackImmediate();
            return;
        }

        var transaction = manager.BeginTransaction().Remove(fragment);
        if (onTop)
            transaction.Show(manager.Fragments[^2]);
        transaction.Commit();
    }

    /// <summary>
    /// Closes what is over the root; when the root is the tabs screen, the action then arranges its tabs.
    /// </summary>
    private bool PopToRoot(Action<ITabsNavigation> arrangeTabs)
    {
        if (CurrentActivity is not { } activity)
            return false;

        var manager = activity.SupportFragmentManager;
        while (manager.Fragments.Count > 1)
            CloseOver(manager, manager.Fragments[^1]);
        if (manager.Fragments.FirstOrDefault() is ITabsNavigation tabs)
            arrangeTabs(tabs);
        return true;
    }
}
