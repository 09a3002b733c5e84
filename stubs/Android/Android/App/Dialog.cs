// Stand-in for Android.App dialogs (Mono.Android): a dialog keeps its title, message, buttons and content views (in its window's decor view); pressing a button (GetButton(which).PerformClick()) runs its handler and dismisses it (then DismissEvent); nothing is drawn.
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3,
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        readonly FrameLayout _content;
        readonly Dictionary<int, Button> _buttons = new();
        bool _created;

        public Dialog(Context context, int themeResId)
        {
            Context = context;
            Window = new Window(context);
            _content = (FrameLayout)Window.DecorView;
        }

        // The dialogs on screen, the last one on top.
        public static List<Dialog> Showing { get; } = new();

        public Context Context { get; }

        public bool IsShowing { get; private set; }

        // Its decor view holds the content view.
        public Window? Window { get; }

        public string? Title { get; protected set; }

        public string? Message { get; protected set; }

        public void SetContentView(int layoutResID)
        {
            _content.RemoveAllViews();
            LayoutInflater.From(Context).Inflate(layoutResID, _content, true);
        }

        public T? FindViewById<T>(int id) where T : View => _content.FindViewById<T>(id);

        public Button? GetButton(int whichButton) => _buttons.GetValueOrDefault(whichButton);

        public void Create()
        {
            if (_created)
                return;
            _created = true;
            OnCreate(null);
        }

        public void Show()
        {
            Create();
            if (IsShowing)
                return;
            IsShowing = true;
            Showing.Add(this);
        }

        // Raised when a showing dialog goes, by a button or otherwise.
        public event EventHandler? DismissEvent;

        public virtual void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            Showing.Remove(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnCreate(Bundle? savedInstanceState)
        {
        }

        internal void SetButton(DialogButtonType which, string? text, EventHandler<DialogClickEventArgs>? handler)
        {
            var button = new Button(Context) { Text = text };
            button.Click += (_, _) =>
            {
                handler?.Invoke(this, new DialogClickEventArgs((int)which));
                Dismiss();
            };
            _buttons[(int)which] = button;
        }
    }

    // Its content is the picker (UpdateDate picks another date); its positive button sets the picker's date.
    public class DatePickerDialog : Dialog
    {
        public DatePickerDialog(Context context, int themeResId, EventHandler<DateSetEventArgs>? callBack, int year, int monthOfYear, int dayOfMonth)
            : base(context, themeResId)
        {
            DatePicker = new DatePicker(context);
            DatePicker.UpdateDate(year, monthOfYear, dayOfMonth);
            ((ViewGroup)Window!.DecorView).AddView(DatePicker);
            SetButton(DialogButtonType.Positive, "OK", (_, _) =>
                callBack?.Invoke(this, new DateSetEventArgs(new DateTime(DatePicker.Year, DatePicker.Month + 1, DatePicker.DayOfMonth))));
            SetButton(DialogButtonType.Negative, "Cancel", null);
        }

        public DatePicker DatePicker { get; }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date) => Date = date;

            public DateTime Date { get; }
        }
    }
}
