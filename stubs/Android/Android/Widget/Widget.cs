// Stand-in for Android.Widget (Mono.Android): widgets keep their text, images and state; events fire when raised; nothing is drawn.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        string? _text;

        public TextView(Context? context) : base(context)
        {
        }

        public TextView(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }

        public string? Text
        {
            get => _text;
            set
            {
                // Setting the same text raises no AfterTextChanged here; Android runs its text
                // watchers on every SetText.
                if (_text == value)
                    return;
                _text = value;
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
            }
        }

        public string? Hint { get; set; }

        public Color TextColor { get; private set; }

        public Color HintTextColor { get; private set; }

        public Typeface? Typeface { get; private set; }

        public PaintFlags PaintFlags { get; set; }

        public int Lines { get; private set; }

        public event EventHandler<AfterTextChangedEventArgs>? AfterTextChanged;

        public void SetTextColor(Color color) => TextColor = color;

        public void SetHintTextColor(Color color) => HintTextColor = color;

        public void SetTypeface(Typeface? tf, TypefaceStyle style) => Typeface = Typeface.Create(tf, style);

        public void SetLines(int lines) => Lines = lines;

        public class AfterTextChangedEventArgs : EventArgs
        {
        }
    }

    public class EditText : TextView
    {
        public EditText(Context? context) : base(context)
        {
        }

        public EditText(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context? context) : base(context)
        {
        }

        public Button(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }
    }

    // A tap toggles it; each change of Checked raises CheckedChange.
    public class CompoundButton : Button
    {
        bool _checked;

        /// <summary>
        /// The toggle is a Click handler, so a listener set with SetOnClickListener runs first and
        /// sees the old Checked value; Android toggles before any click listener runs.
        /// </summary>
        public CompoundButton(Context? context, IAttributeSet? attrs) : base(context, attrs) => Click += (_, _) => Checked = !Checked;

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs>? CheckedChange;

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) => IsChecked = isChecked;

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }

        public Drawable? Drawable { get; private set; }

        public void SetImageDrawable(Drawable? drawable) => Drawable = drawable;

        public void SetImageResource(int resId) => Drawable = Context?.Resources?.GetDrawable(resId, null);
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context? context) : base(context)
        {
        }

        public FrameLayout(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }
    }

    // The query is the text of the edit field it holds; submitting and changing it raise the events and the listener.
    public class SearchView : LinearLayout
    {
        readonly EditText _queryText;
        IOnQueryTextListener? _listener;

        public SearchView(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
            _queryText = new EditText(context);
            _queryText.AfterTextChanged += (_, _) => OnQueryTextChanged();
            AddView(_queryText);
        }

        public string Query => _queryText.Text ?? string.Empty;

        public event EventHandler<QueryTextChangeEventArgs>? QueryTextChange;

        public event EventHandler<QueryTextSubmitEventArgs>? QueryTextSubmit;

        public void SetQueryHint(string? hint) => _queryText.Hint = hint;

        public void SetOnQueryTextListener(IOnQueryTextListener? listener) => _listener = listener;

        public void SetQuery(string? query, bool submit)
        {
            _queryText.Text = query;
            if (!submit)
                return;
            var submitted = new QueryTextSubmitEventArgs();
            QueryTextSubmit?.Invoke(this, submitted);
            if (!submitted.Handled)
                _listener?.OnQueryTextSubmit(Query);
        }

        // Each edit of the query, typed or set, tells the listener.
        void OnQueryTextChanged()
        {
            var changed = new QueryTextChangeEventArgs(Query);
            QueryTextChange?.Invoke(this, changed);
            if (!changed.Handled)
                _listener?.OnQueryTextChange(Query);
        }

        public interface IOnQueryTextListener : IJavaObject
        {
            bool OnQueryTextChange(string newText);

            bool OnQueryTextSubmit(string query);
        }

        public class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs(string newText) => NewText = newText;

            public string NewText { get; }

            public bool Handled { get; set; }
        }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            public bool Handled { get; set; }
        }
    }

    // A list of single-choice items with the checked one's position.
    public class ListView : ViewGroup
    {
        public ListView(Context? context) : base(context)
        {
        }

        public int CheckedItemPosition { get; set; } = -1;
    }

    public class DatePicker : FrameLayout
    {
        long _maxDate = long.MaxValue;

        public DatePicker(Context? context) : base(context)
        {
        }

        // The latest date it takes, in milliseconds since the epoch; a later date is moved back to it.
        public long MaxDate
        {
            get => _maxDate;
            set
            {
                _maxDate = value;
                UpdateDate(Year, Month, DayOfMonth);
            }
        }

        /// <summary>
        /// These start at 0 in this stub; Android's DatePicker starts on today's date.
        /// </summary>
        public int Year { get; private set; }
        public int Month { get; private set; }
        public int DayOfMonth { get; private set; }

        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            var date = new DateTime(year, month + 1, dayOfMonth);
            if (new DateTimeOffset(date).ToUnixTimeMilliseconds() > _maxDate)
                date = DateTimeOffset.FromUnixTimeMilliseconds(_maxDate).LocalDateTime.Date;
            (Year, Month, DayOfMonth) = (date.Year, date.Month - 1, date.Day);
        }
    }
}
