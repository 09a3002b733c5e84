// Stand-in for AndroidX AppCompat (Xamarin.AndroidX.AppCompat): the activity base, the alert dialog and its builder, the toolbar.
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
    /// <summary>
    /// Adds nothing to FragmentActivity here; Android's AppCompatActivity also brings the support
    /// action bar and its AppCompat delegate.
    /// </summary>
    public class AppCompatActivity : Fragment.App.FragmentActivity
    {
    }

    public class AppCompatDialog : Dialog
    {
        public AppCompatDialog(Context context, int theme) : base(context, theme)
        {
        }
    }

    // Keeps its title, message, buttons and single-choice items (a row each in ListView, in its content); press a
    // button with GetButton(which).PerformClick(); a tap on a row checks it and hands the dialog and the row to the
    // items' handler.
    public class AlertDialog : AppCompatDialog
    {
        AlertDialog(Context context, int theme) : base(context, theme)
        {
        }

        public ListView? ListView { get; private set; }

        public class Builder : Java.Lang.Object
        {
            readonly Context _context;
            readonly int _theme;
            readonly List<(DialogButtonType Which, string? Text, EventHandler<DialogClickEventArgs>? Handler)> _buttons = new();
            string? _title;
            string? _message;
            string[]? _items;
            int _checkedItem;
            EventHandler<DialogClickEventArgs>? _itemsHandler;

            public Builder(Context context, int themeResId)
            {
                _context = context;
                _theme = themeResId;
            }

            public Builder SetTitle(string? title)
            {
                _title = title;
                return this;
            }

            public Builder SetMessage(string? message)
            {
                _message = message;
                return this;
            }

            public Builder SetPositiveButton(string? text, EventHandler<DialogClickEventArgs>? handler) => AddButton(DialogButtonType.Positive, text, handler);

            public Builder SetNegativeButton(string? text, EventHandler<DialogClickEventArgs>? handler) => AddButton(DialogButtonType.Negative, text, handler);

            public Builder SetNeutralButton(string? text, EventHandler<DialogClickEventArgs>? handler) => AddButton(DialogButtonType.Neutral, text, handler);

            public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs>? handler)
            {
                _items = items;
                _checkedItem = checkedItem;
                _itemsHandler = handler;
                return this;
            }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(_context, _theme) { Title = _title, Message = _message };
                foreach (var (which, text, handler) in _buttons)
                    dialog.SetButton(which, text, handler);
                if (_items != null)
                {
                    var list = new ListView(_context) { CheckedItemPosition = _checkedItem };
                    for (var i = 0; i < _items.Length; i++)
                    {
                        var row = new TextView(_context) { Text = _items[i] };
                        var position = i;
                        row.Click += (_, _) =>
                        {
                            list.CheckedItemPosition = position;
                            _itemsHandler?.Invoke(dialog, new DialogClickEventArgs(position));
                        };
                        list.AddView(row);
                    }
                    dialog.ListView = list;
                    ((ViewGroup)dialog.Window!.DecorView).AddView(list);
                }
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }

            Builder AddButton(DialogButtonType which, string? text, EventHandler<DialogClickEventArgs>? handler)
            {
                _buttons.Add((which, text, handler));
                return this;
            }
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class AppCompatButton : Button
    {
        public AppCompatButton(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }
    }

    public class Toolbar : ViewGroup
    {
        readonly global::Android.Views.Menu _menu = new();

        public Toolbar(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }

        public string? Title { get; set; }

        public Drawable? NavigationIcon { get; set; }

        public IMenu Menu => _menu;

        public event EventHandler<NavigationClickEventArgs>? NavigationClick;

        public void InflateMenu(int resId) => new MenuInflater(Context!).Inflate(resId, _menu);

        // A tap on the navigation (back) button.
        public void PerformNavigationClick() => NavigationClick?.Invoke(this, new NavigationClickEventArgs());

        public class NavigationClickEventArgs : EventArgs
        {
        }
    }
}
