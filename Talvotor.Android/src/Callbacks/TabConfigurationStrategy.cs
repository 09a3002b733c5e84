/*
 * Lets a TabLayoutMediator configure each tab through a supplied delegate. The delegate receives
 * the tab and the position of the page it belongs to.
 */
using Google.Android.Material.Tabs;
using System;
using Object = Java.Lang.Object;

namespace Talvotor.Android.Callbacks
{
    public class TabConfigurationStrategy : Object, TabLayoutMediator.ITabConfigurationStrategy
    {
        private Action<TabLayout.Tab, int> _action;

        public TabConfigurationStrategy(Action<TabLayout.Tab, int> action)
        {
            _action = action;
        }

        public void OnConfigureTab(TabLayout.Tab tab, int position)
        {
           _action(tab, position);
        }
    }
}
