// Stand-in for Google Material components (Xamarin.Google.Android.Material): tabs kept as a list that follows its pager, text fields, app bar, bottom sheet dialog.
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.Tabs
{
    /// <summary>
    /// Material tabs, navigation bar, text fields and containers as plain views that keep their
    /// state in managed fields, with tabs kept in step with a ViewPager or ViewPager2.
    /// </summary>
    [Register("com/google/android/material/tabs/TabLayout")]
    public class TabLayout : HorizontalScrollView
    {
        readonly List<Tab> _tabs = new();
        Tab? _selected;

        public TabLayout(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }

        public int TabCount => _tabs.Count;

        public int SelectedTabPosition => _selected?.Position ?? -1;

        public event EventHandler<TabSelectedEventArgs>? TabSelected;

        public Tab NewTab() => new Tab(this);

        public void AddTab(Tab tab, bool setSelected)
        {
            _tabs.Add(tab);
            if (setSelected)
                SelectTab(tab);
        }

        public void RemoveAllTabs()
        {
            _tabs.Clear();
            _selected = null;
        }

        public Tab? GetTabAt(int index) => index >= 0 && index < _tabs.Count ? _tabs[index] : null;

        // A tap on a tab.
        public void SelectTab(Tab? tab)
        {
            // Choosing the tab that is already selected does nothing here; Material reports it to
            // its reselected listeners instead.
            if (tab == null || tab == _selected)
                return;
            _selected = tab;
            TabSelected?.Invoke(this, new TabSelectedEventArgs(tab));
        }

        // One tab a page, titled by the adapter, made again when the adapter's data change; the tabs and the pager
        // follow each other.
        public void SetupWithViewPager(AndroidX.ViewPager.Widget.ViewPager? viewPager)
        {
            RemoveAllTabs();
            if (viewPager?.Adapter is not { } adapter)
                return;
            void Populate()
            {
                RemoveAllTabs();
                for (var i = 0; i < adapter.Count; i++)
                    AddTab(NewTab().SetText(adapter.GetPageTitleFormatted(i)), false);
                SelectTab(GetTabAt(viewPager.CurrentItem));
            }
            Populate();
            adapter.Changed += Populate;
            TabSelected += (_, e) => viewPager.SetCurrentItem(e.Tab.Position, true);
            viewPager.PageSelected += (_, e) => SelectTab(GetTabAt(e.Position));
        }

        public class Tab : Java.Lang.Object
        {
            readonly TabLayout _parent;

            internal Tab(TabLayout parent) => _parent = parent;

            public string? Text { get; private set; }

            public int Position => _parent._tabs.IndexOf(this);

            public Tab SetText(string? text)
            {
                Text = text;
                return this;
            }

            public Tab SetText(Java.Lang.ICharSequence? text) => SetText(text?.ToString());

            public void Select() => _parent.SelectTab(this);
        }

        public class TabSelectedEventArgs : EventArgs
        {
            public TabSelectedEventArgs(Tab tab) => Tab = tab;

            public Tab Tab { get; }
        }
    }

    public class TabLayoutMediator : Java.Lang.Object
    {
        readonly TabLayout _tabLayout;
        readonly AndroidX.ViewPager2.Widget.ViewPager2 _viewPager;
        readonly ITabConfigurationStrategy _strategy;
        readonly bool _autoRefresh;
        AndroidX.RecyclerView.Widget.RecyclerView.Adapter? _adapter;
        bool _attached;

        /// <summary>
        /// smoothScroll is ignored, so a tab tap always scrolls the pager smoothly, while Material
        /// uses the given flag.
        /// </summary>
        public TabLayoutMediator(TabLayout tabLayout, AndroidX.ViewPager2.Widget.ViewPager2 viewPager, bool autoRefresh, bool smoothScroll, ITabConfigurationStrategy tabConfigurationStrategy)
        {
            _tabLayout = tabLayout;
            _viewPager = viewPager;
            _autoRefresh = autoRefresh;
            _strategy = tabConfigurationStrategy;
        }

        // With autoRefresh the tabs are made again when the adapter's data change.
        public void Attach()
        {
            if (_attached)
                throw new Java.Lang.IllegalStateException("TabLayoutMediator is already attached");
            _adapter = _viewPager.Adapter ?? throw new Java.Lang.IllegalStateException("TabLayoutMediator attached before ViewPager2 has an adapter");
            _attached = true;
            Populate();
            _tabLayout.TabSelected += OnTabSelected;
            _viewPager.PageSelected += OnPageSelected;
            if (_autoRefresh)
                _adapter.Changed += Populate;
        }

        public void Detach()
        {
            if (_autoRefresh && _adapter != null)
                _adapter.Changed -= Populate;
            _tabLayout.TabSelected -= OnTabSelected;
            _viewPager.PageSelected -= OnPageSelected;
            _adapter = null;
            _attached = false;
        }

        void Populate()
        {
            _tabLayout.RemoveAllTabs();
            for (var i = 0; i < _adapter!.ItemCount; i++)
            {
                var tab = _tabLayout.NewTab();
                _strategy.OnConfigureTab(tab, i);
                _tabLayout.AddTab(tab, false);
            }
            _tabLayout.SelectTab(_tabLayout.GetTabAt(Math.Min(_viewPager.CurrentItem, _tabLayout.TabCount - 1)));
        }

        void OnTabSelected(object? sender, TabLayout.TabSelectedEventArgs e) => _viewPager.SetCurrentItem(e.Tab.Position, true);

        void OnPageSelected(int position) => _tabLayout.SelectTab(_tabLayout.GetTabAt(position));

        public interface ITabConfigurationStrategy : IJavaObject
        {
            void OnConfigureTab(TabLayout.Tab tab, int position);
        }
    }
}

namespace Google.Android.Material.Navigation
{
    // Its items are a menu; selecting one (a tap, or SelectedItemId) asks the listeners, and a handled selection sticks.
    public class NavigationBarView : FrameLayout
    {
        readonly global::Android.Views.Menu _menu = new();

        public NavigationBarView(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }

        public IMenu Menu => _menu;

        public event EventHandler<ItemSelectedEventArgs>? ItemSelected;

        public int SelectedItemId
        {
            get;
            set
            {
                if (Menu.FindItem(value) is not { } item)
                    return;
                var e = new ItemSelectedEventArgs(true, item);
                ItemSelected?.Invoke(this, e);
                if (e.Handled)
                    field = value;
            }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(bool handled, IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }

            public bool Handled { get; set; }

            public IMenuItem Item { get; }
        }
    }
}

namespace Google.Android.Material.BottomNavigation
{
    [Register("com/google/android/material/bottomnavigation/BottomNavigationView")]
    public class BottomNavigationView : Navigation.NavigationBarView
    {
        public BottomNavigationView(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }
    }
}

namespace Google.Android.Material.TextField
{
    [Register("com/google/android/material/textfield/TextInputLayout")]
    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }

        public string? Hint { get; set; }

        public string? Error { get; set; }
    }

    [Register("com/google/android/material/textfield/TextInputEditText")]
    public class TextInputEditText : EditText
    {
        public TextInputEditText(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }
    }
}

namespace Google.Android.Material.AppBar
{
    [Register("com/google/android/material/appbar/AppBarLayout")]
    public class AppBarLayout : LinearLayout
    {
        public AppBarLayout(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }
    }
}

namespace Google.Android.Material.BottomSheet
{
    public class BottomSheetDialog : AndroidX.AppCompat.App.AppCompatDialog
    {
        public BottomSheetDialog(Context context, int theme) : base(context, theme)
        {
        }
    }
}

namespace Google.Android.Material.Datepicker
{
    /// <summary>
    /// Derives from Fragment here, while Material's MaterialDatePicker is a DialogFragment; it has
    /// none of its builder or listener members.
    /// </summary>
    public class MaterialDatePicker : AndroidX.Fragment.App.Fragment
    {
    }
}
