/*
 * Names each tab from a fixed array of strings when a TabLayoutMediator builds the tabs.
 */
using Google.Android.Material.Tabs;

namespace Talvotor.Android.Callbacks
{
    public class TabNameConfigurationStrategy : Java.Lang.Object, TabLayoutMediator.ITabConfigurationStrategy
    {
        private string[] _tabNames;

        public TabNameConfigurationStrategy(string[] tabNames)
        {
            this._tabNames = tabNames;
        }

        public void OnConfigureTab(TabLayout.Tab tab, int position)
        {
            // The page position is the array index, so the array needs at least as many entries as
            // there are pages or this throws.
            tab.SetText(_tabNames[position]);
        }
    }
}
