// Stand-in for Android.Views.View (Mono.Android): a plain object in a view tree that keeps its properties; events fire when raised (PerformClick, ...); nothing is drawn.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public class View : Java.Lang.Object
    {
        IOnClickListener? _onClickListener;
        Context? _context;
        bool _hasFocus;

        public View(Context? context) => _context = context;

        public View(Context? context, IAttributeSet? attrs) : this(context)
        {
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context? Context => _context;

        // Nothing is drawn, so a view has no window.
        public OS.IBinder? WindowToken => null;

        public int Id { get; set; } = -1;

        public ViewGroup? Parent { get; internal set; }

        public ViewStates Visibility { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Selected { get; set; }

        public float Alpha { get; set; } = 1f;

        public float Rotation { get; set; }

        public Drawable? Background { get; set; }

        public ViewGroup.LayoutParams? LayoutParameters { get; set; }

        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }

        // Nothing is measured: a view has the size its layout parameters give in pixels, else none.
        public int MeasuredWidth => Math.Max(LayoutParameters?.Width ?? 0, 0);
        public int MeasuredHeight => Math.Max(LayoutParameters?.Height ?? 0, 0);

        public event EventHandler? Click;

        public event EventHandler<FocusChangeEventArgs>? FocusChange;

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public void SetOnClickListener(IOnClickListener? listener) => _onClickListener = listener;

        // A tap: the listener and the Click event run, as on a device.
        public bool PerformClick()
        {
            // A disabled view is not clicked in this stub; Android's PerformClick runs the
            // listener whether or not the view is enabled.
            if (!Enabled)
                return false;
            var listener = _onClickListener;
            var click = Click;
            listener?.OnClick(this);
            click?.Invoke(this, EventArgs.Empty);
            return listener != null || click != null;
        }

        public bool RequestFocus()
        {
            // Focus is not taken from other views, so several can hold it at once, and the call
            // succeeds for any view; Android moves focus from the old view and refuses views that
            // cannot take it.
            if (!_hasFocus)
            {
                _hasFocus = true;
                FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            }
            return true;
        }

        public void ClearFocus()
        {
            if (_hasFocus)
            {
                _hasFocus = false;
                FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
            }
        }

        public View? FindViewById(int id) => FindViewTraversal(id);

        public T? FindViewById<T>(int id) where T : View => FindViewTraversal(id) as T;

        internal virtual View? FindViewTraversal(int id) => Id == id ? this : null;

        public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);

        public virtual void Draw(Canvas canvas)
        {
        }

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) => HasFocus = hasFocus;

            public bool HasFocus { get; }
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> _children = new();

        public ViewGroup(Context? context) : base(context)
        {
        }

        public ViewGroup(Context? context, IAttributeSet? attrs) : base(context, attrs)
        {
        }

        public int ChildCount => _children.Count;

        public View? GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        /// <summary>
        /// A child with no layout parameters is added with none here; Android gives it the group's
        /// default ones.
        /// </summary>
        public virtual void AddView(View child) => AddView(child, child.LayoutParameters);

        public virtual void AddView(View child, LayoutParams? layoutParams)
        {
            if (child.Parent != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            if (layoutParams != null)
                child.LayoutParameters = layoutParams;
            _children.Add(child);
            child.Parent = this;
        }

        public virtual void RemoveView(View view)
        {
            if (_children.Remove(view))
                view.Parent = null;
        }

        public virtual void RemoveAllViews()
        {
            foreach (var child in _children)
                child.Parent = null;
            _children.Clear();
        }

        internal override View? FindViewTraversal(int id)
        {
            if (Id == id)
                return this;
            foreach (var child in _children)
                if (child.FindViewTraversal(id) is { } found)
                    return found;
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
        }
    }

    // Nothing is drawn, so an animation ends as it starts: values are set at once and the listener hears start and end.
    public sealed class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View _view;

        internal ViewPropertyAnimator(View view) => _view = view;

        public ViewPropertyAnimator Alpha(float value)
        {
            _view.Alpha = value;
            return this;
        }

        public ViewPropertyAnimator SetDuration(long duration) => this;

        public ViewPropertyAnimator SetListener(Android.Animation.Animator.IAnimatorListener? listener)
        {
            // The listener hears start and end at once, when it is set, with a null animator;
            // Android calls it with the animator as the animation runs.
            listener?.OnAnimationStart(null!);
            listener?.OnAnimationEnd(null!);
            return this;
        }
    }

    public class GestureDetector : Java.Lang.Object
    {
    }

    public class Window : Java.Lang.Object
    {
        internal Window(Context context) => DecorView = new Widget.FrameLayout(context);

        public View DecorView { get; }
    }
}
