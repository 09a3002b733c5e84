// Stand-in for Android.Views menus (Mono.Android): a menu is the list of items read from the app's menu XML; an item keeps its title and action view and runs its click listener when clicked.
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Views
{
    public interface IMenu : IJavaObject
    {
        IMenuItem? FindItem(int id);

        IMenuItem Add(int groupId, int itemId, int order, string? title);

        int Size();

        IMenuItem GetItem(int index);

        // A tap on the item of that id: its listener decides; an item with an action view takes the tap on that view.
        bool PerformIdentifierAction(int id, int flags);
    }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }

        string? TitleFormatted { get; }

        View? ActionView { get; }

        IMenuItem SetTitle(string? title);

        IMenuItem SetIcon(int iconRes);

        IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener? listener);
    }

    public interface IMenuItemOnMenuItemClickListener : IJavaObject
    {
        bool OnMenuItemClick(IMenuItem item);
    }

    public class MenuInflater : Java.Lang.Object
    {
        readonly Context _context;

        public MenuInflater(Context context) => _context = context;

        public void Inflate(int menuRes, IMenu menu)
        {
            var target = (Menu)menu;
            var appNamespace = "http://schemas.android.com/apk/res-auto";
            // Only item elements directly under the root are read here; Android's MenuInflater
            // also inflates items inside group elements and submenus.
            foreach (var element in XDocument.Load(Resources.FilePath("menu", Resources.NameOf(menuRes).Name)).Root!.Elements().Where(e => e.Name.LocalName == "item"))
            {
                var id = (string?)element.Attribute(XName.Get("id", Resources.AndroidNamespace));
                var title = (string?)element.Attribute(XName.Get("title", Resources.AndroidNamespace));
                var actionLayout = (string?)element.Attribute(XName.Get("actionLayout", appNamespace)) ?? (string?)element.Attribute(XName.Get("actionLayout", Resources.AndroidNamespace));
                var item = new Menu.Item(id == null ? 0 : Resources.IdOf("Id", id[(id.IndexOf('/') + 1)..]), title == null ? null : Resources.Resolve(title));
                if (actionLayout != null)
                    item.ActionView = LayoutInflater.From(_context).Inflate(Resources.IdOf("Layout", actionLayout[(actionLayout.IndexOf('/') + 1)..]), null);
                target.Items.Add(item);
            }
        }
    }

    public sealed class Menu : Java.Lang.Object, IMenu
    {
        internal List<Item> Items { get; } = new();

        internal Menu()
        {
        }

        public IMenuItem? FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);

        public int Size() => Items.Count;

        public IMenuItem GetItem(int index) => Items[index];

        public IMenuItem Add(int groupId, int itemId, int order, string? title)
        {
            // groupId and order are ignored and the item always goes last here; Android sorts menu
            // items by their order.
            var item = new Item(itemId, title);
            Items.Add(item);
            return item;
        }

        public bool PerformIdentifierAction(int id, int flags) => (FindItem(id) as Item)?.PerformClick() ?? false;

        internal sealed class Item : Java.Lang.Object, IMenuItem
        {
            IMenuItemOnMenuItemClickListener? _listener;

            public Item(int id, string? title)
            {
                ItemId = id;
                TitleFormatted = title;
            }

            public int ItemId { get; }

            public string? TitleFormatted { get; private set; }

            public View? ActionView { get; set; }

            public int IconRes { get; private set; }

            public IMenuItem SetTitle(string? title)
            {
                TitleFormatted = title;
                return this;
            }

            public IMenuItem SetIcon(int iconRes)
            {
                IconRes = iconRes;
                return this;
            }

            public IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener? listener)
            {
                _listener = listener;
                return this;
            }

            /// <summary>
            /// Here an action view's click comes before the listener; Android tries the listener
            /// first and does not click the action view.
            /// </summary>
            public bool PerformClick() => ActionView?.PerformClick() ?? _listener?.OnMenuItemClick(this) ?? false;
        }
    }
}
