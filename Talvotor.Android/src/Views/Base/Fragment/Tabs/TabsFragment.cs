using Android.OS;
using Google.Android.Material.BottomNavigation;
using Google.Android.Material.Navigation;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using Talvotor.Android.Presenter.Attributes;

namespace Talvotor.Android.Views.Base.Fragment.Tabs;

using Fragment = AndroidX.Fragment.App.Fragment;

/// <summary>
/// Screen of tabs chosen in a bottom navigation view. Each tab is a stack of fragments in the container, its root at
/// the bottom; only the top fragment of the current tab is shown. Tabs come in order and take effect once the view
/// exists.
/// </summary>
public abstract class TabsFragment<TViewModel> : BaseFragment<TViewModel>, ITabsNavigation
    where TViewModel : class, IMvxViewModel
{
    private readonly int _navigationViewId;
    private readonly int _tabsFragmentContainerId;
    private readonly List<Tab> _tabs = new();
    private BottomNavigationView? _navigationView;

    protected TabsFragment(int layoutId, int navigationViewId, int tabsFragmentContainerId) : base(layoutId)
    {
        _navigationViewId = navigationViewId;
        _tabsFragmentContainerId = tabsFragmentContainerId;
    }

    public int CurrentTab { get; private set; }

    public Fragment? CurrentTabFragment => CurrentTab < _tabs.Count ? _tabs[CurrentTab].Fragments[^1] : null;

    public override MvxBasePresentationAttribute? PresentationAttribute(MvxViewModelRequest request)
        => new RootFragmentPresentationAttribute();

    public override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        _navigationView = view.FindViewById<BottomNavigationView>(_navigationViewId)!;
        _navigationView.ItemSelected += OnNavigationItemSelected;
        foreach (var tab in _tabs)
            ShowTabInView(tab);
    }

    public override void OnDestroyView()
    {
        if (_navigationView != null)
        {
            _navigationView.ItemSelected -= OnNavigationItemSelected;
            _navigationView = null;
        }

        base.OnDestroyView();
    }

    /// <summary>
    /// Back goes to the fragment on top of the current tab, then closes it when it is not the tab's root.
    /// </summary>
    public override bool OnBackPressed()
    {
        if (CurrentTabFragment is not IBaseFragment top)
            return false;
        if (top.OnBackPressed())
            return true;
        if (_tabs[CurrentTab].Fragments.Count == 1)
            return false;

        top.NavigateBack();
        return true;
    }

    /// <summary>
    /// A new tab after the others with the fragment as its root.
    /// </summary>
    public void AddTab(Fragment fragment, string title, int iconRes)
    {
        var tab = new Tab(title, iconRes, fragment);
        _tabs.Add(tab);
        if (View != null)
            ShowTabInView(tab);
    }

    /// <summary>
    /// The tab whose root is of the view type; -1 when none is.
    /// </summary>
    public int TabOf(Type viewType) => _tabs.FindIndex(t => t.Fragments[0].GetType() == viewType);

    /// <summary>
    /// Pushes the fragment on the current tab.
    /// </summary>
    public void PushFragment(Fragment fragment)
    {
        var tab = _tabs[CurrentTab];
        if (View != null)
        {
            ChildFragmentManager.BeginTransaction()
                .Hide(tab.Fragments[^1])
                .Add(_tabsFragmentContainerId, fragment)
                .Commit();
        }
        tab.Fragments.Add(fragment);
    }

    /// <summary>
    /// Closes a pushed fragment of a tab, and those above it; false when no tab has it pushed.
    /// </summary>
    public bool CloseFragment(Fragment fragment)
    {
        var tab = _tabs.FirstOrDefault(t => t.Fragments.IndexOf(fragment) > 0);
        if (tab == null)
            return false;

        PopTo(tab, tab.Fragments.IndexOf(fragment) - 1);
        return true;
    }

    public void MoveToTab(int tab, bool animated = false)
    {
        if (tab == CurrentTab || tab < 0 || tab >= _tabs.Count)
            return;

        if (View != null)
        {
            ChildFragmentManager.BeginTransaction()
                .Hide(_tabs[CurrentTab].Fragments[^1])
                .Show(_tabs[tab].Fragments[^1])
                .Commit();
        }
        CurrentTab = tab;
        if (_navigationView != null && _navigationView.SelectedItemId != tab)
            _navigationView.SelectedItemId = tab;
    }

    /// <summary>
    /// Brings the tab back to its root fragment; -1 does so for every tab.
    /// </summary>
    public void CloseInnerFragments(int tab = -1, bool animated = true)
    {
        foreach (var closing in tab == -1 ? _tabs : _tabs.Skip(tab).Take(1))
            PopTo(closing, 0);
    }

    private void PopTo(Tab tab, int index)
    {
        if (tab.Fragments.Count - 1 <= index)
            return;

        var transaction = ChildFragmentManager.BeginTransaction();
        while (tab.Fragments.Count - 1 > index)
        {
            transaction.Remove(tab.Fragments[^1]);
            tab.Fragments.RemoveAt(tab.Fragments.Count - 1);
        }
        if (_tabs.IndexOf(tab) == CurrentTab)
            transaction.Show(tab.Fragments[^1]);
        if (View != null)
            transaction.Commit();
    }

    private void ShowTabInView(Tab tab)
    {
        var index = _tabs.IndexOf(tab);
        _navigationView!.Menu.Add(0, index, index, tab.Title).SetIcon(tab.IconRes);

        var transaction = ChildFragmentManager.BeginTransaction();
        foreach (var fragment in tab.Fragments)
            transaction.Add(_tabsFragmentContainerId, fragment).Hide(fragment);
        if (index == CurrentTab)
            transaction.Show(tab.Fragments[^1]);
        transaction.Commit();
        if (index == CurrentTab)
            _navigationView.SelectedItemId = index;
    }

    private void OnNavigationItemSelected(object? sender, NavigationBarView.ItemSelectedEventArgs e)
    {
        MoveToTab(e.Item.ItemId);
        e.Handled = true;
    }

    private sealed class Tab(string title, int iconRes, Fragment root)
    {
        public string Title { get; } = title;

        public int IconRes { get; } = iconRes;

        public List<Fragment> Fragments { get; } = [root];
    }
}
