// Stand-in for AndroidX Fragment and Activity (Xamarin.AndroidX.Fragment, .Activity, .Lifecycle): a fragment manager runs the fragments' lifecycle as transactions commit and as its host moves; back presses go to callbacks, then to the back stack.
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Activity;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;
using AndroidX.Lifecycle;

namespace AndroidX.Lifecycle
{
    public interface ILifecycleOwner : IJavaObject
    {
    }
}

namespace AndroidX.Activity
{
    public class ComponentActivity : global::Android.App.Activity, ILifecycleOwner
    {
        public ComponentActivity() => OnBackPressedDispatcher = new OnBackPressedDispatcher(FallbackOnBackPressed);

        public OnBackPressedDispatcher OnBackPressedDispatcher { get; }

        public override void OnBackPressed() => OnBackPressedDispatcher.OnBackPressed();

        internal virtual void FallbackOnBackPressed() => Finish();
    }

    public static class EdgeToEdge
    {
        /// <summary>
        /// Does nothing here; Android lets the window draw behind the system bars.
        /// </summary>
        public static void Enable(ComponentActivity activity)
        {
        }
    }

    public abstract class OnBackPressedCallback : Java.Lang.Object
    {
        protected OnBackPressedCallback(bool enabled) => Enabled = enabled;

        public bool Enabled { get; set; }

        internal OnBackPressedDispatcher? Dispatcher { get; set; }

        internal ILifecycleOwner? Owner { get; set; }

        public abstract void HandleOnBackPressed();

        public void Remove() => Dispatcher?.Callbacks.Remove(this);
    }

    public sealed class OnBackPressedDispatcher : Java.Lang.Object
    {
        readonly Action _fallback;

        internal OnBackPressedDispatcher(Action fallback) => _fallback = fallback;

        internal List<OnBackPressedCallback> Callbacks { get; } = new();

        // A callback of a fragment counts while the fragment is started.
        public void AddCallback(ILifecycleOwner? owner, OnBackPressedCallback callback)
        {
            callback.Dispatcher = this;
            callback.Owner = owner;
            Callbacks.Add(callback);
        }

        public void OnBackPressed()
        {
            for (var i = Callbacks.Count - 1; i >= 0; i--)
            {
                var callback = Callbacks[i];
                // Callbacks are tried newest first, in AddCallback order; in AndroidX, a callback
                // with a lifecycle owner is re-added each time its owner starts, which moves it
                // ahead of older ones.
                if (callback.Enabled && (callback.Owner is not Fragment.App.Fragment fragment || fragment.IsStarted))
                {
                    callback.HandleOnBackPressed();
                    return;
                }
            }
            _fallback();
        }
    }
}

namespace AndroidX.Activity.Result
{
    public interface IActivityResultCallback : IJavaObject
    {
        void OnActivityResult(Java.Lang.Object? result);
    }

    public class ActivityResult : Java.Lang.Object
    {
        public ActivityResult(int resultCode, Intent? data)
        {
            ResultCode = resultCode;
            Data = data;
        }

        public int ResultCode { get; }

        public Intent? Data { get; }
    }

    // No other app runs here: an intent goes to Context.StartedIntents and comes back canceled; a permission is asked of the host.
    public class ActivityResultLauncher : Java.Lang.Object
    {
        readonly Context _context;
        readonly Contract.ActivityResultContract _contract;
        readonly IActivityResultCallback _callback;

        internal ActivityResultLauncher(Context context, Contract.ActivityResultContract contract, IActivityResultCallback callback)
        {
            _context = context;
            _contract = contract;
            _callback = callback;
        }

        /// <summary>
        /// The callback runs before Launch returns; on Android the result comes later, once the
        /// activity or the permission prompt finishes.
        /// </summary>
        public void Launch(Java.Lang.Object? input) => _callback.OnActivityResult(_contract.Run(_context, input));
    }
}

namespace AndroidX.Activity.Result.Contract
{
    public abstract class ActivityResultContract : Java.Lang.Object
    {
        internal abstract Java.Lang.Object Run(Context context, Java.Lang.Object? input);
    }

    public static class ActivityResultContracts
    {
        public sealed class StartActivityForResult : ActivityResultContract
        {
            internal override Java.Lang.Object Run(Context context, Java.Lang.Object? input)
            {
                context.StartActivity((Intent)input!);
                return new ActivityResult((int)global::Android.App.Result.Canceled, null);
            }
        }

        public sealed class RequestPermission : ActivityResultContract
        {
            internal override Java.Lang.Object Run(Context context, Java.Lang.Object? input)
                => new Java.Lang.Boolean(context.CheckSelfPermission(input!.ToString()!) == global::Android.Content.PM.Permission.Granted);
        }
    }
}

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : ComponentActivity
    {
        FragmentManager? _fragmentManager;

        public FragmentManager SupportFragmentManager => _fragmentManager ??= new FragmentManager(this, null);

        protected override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportFragmentManager.MoveHostTo(FragmentManager.State.Created);
        }

        protected override void OnStart()
        {
            base.OnStart();
            SupportFragmentManager.MoveHostTo(FragmentManager.State.Started);
        }

        protected override void OnResume()
        {
            base.OnResume();
            SupportFragmentManager.MoveHostTo(FragmentManager.State.Resumed);
        }

        protected override void OnPause()
        {
            SupportFragmentManager.MoveHostTo(FragmentManager.State.Started);
            base.OnPause();
        }

        protected override void OnStop()
        {
            SupportFragmentManager.MoveHostTo(FragmentManager.State.Created);
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            SupportFragmentManager.MoveHostTo(FragmentManager.State.None);
            base.OnDestroy();
        }

        internal override void FallbackOnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStackImmediate())
                base.FallbackOnBackPressed();
        }
    }

    public class Fragment : Java.Lang.Object, ILifecycleOwner
    {
        FragmentManager? _childFragmentManager;

        public View? View { get; internal set; }

        public FragmentActivity? Activity => ParentFragmentManager?.Activity;

        public Context? Context => Activity;

        public Resources Resources => RequireContext().Resources!;

        public FragmentManager? ParentFragmentManager { get; internal set; }

        public FragmentManager ChildFragmentManager => _childFragmentManager ??= new FragmentManager(null, this);

        public Fragment? ParentFragment => ParentFragmentManager?.ParentFragment;

        public int Id { get; internal set; }

        public string? Tag { get; internal set; }

        public bool IsHidden { get; internal set; }

        public virtual void OnHiddenChanged(bool hidden)
        {
        }

        internal FragmentManager.State LifecycleState { get; set; }

        internal bool IsStarted => LifecycleState >= FragmentManager.State.Started;

        public Context RequireContext() => Context ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to a context.");

        public FragmentActivity RequireActivity() => Activity ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to an activity.");

        public void StartActivity(Intent intent) => RequireContext().StartActivity(intent);

        /// <summary>
        /// Can be called at any time here; AndroidX throws IllegalStateException once the fragment
        /// is past Created.
        /// </summary>
        public ActivityResultLauncher RegisterForActivityResult(ActivityResultContract contract, IActivityResultCallback callback)
            => new ActivityResultLauncher(new FragmentContext(this), contract, callback);

        // The host grants what is asked, so there is never a reason to explain.
        public bool ShouldShowRequestPermissionRationale(string permission) => false;

        public virtual void OnCreate(Bundle? savedInstanceState)
        {
        }

        public virtual View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle? savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        // Launches made before the fragment is attached resolve against it once it is.
        sealed class FragmentContext : ContextWrapper
        {
            readonly Fragment _fragment;

            public FragmentContext(Fragment fragment) => _fragment = fragment;

            public override void StartActivity(Intent intent) => _fragment.RequireContext().StartActivity(intent);

            public override global::Android.Content.PM.Permission CheckSelfPermission(string permission) => _fragment.RequireContext().CheckSelfPermission(permission);
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal enum State
        {
            None,
            Created,
            ViewCreated,
            Started,
            Resumed,
        }

        readonly FragmentActivity? _activity;
        readonly List<Fragment> _fragments = new();
        readonly List<FragmentTransaction> _backStack = new();
        State _hostState;

        internal FragmentManager(FragmentActivity? activity, Fragment? parent)
        {
            _activity = activity;
            ParentFragment = parent;
        }

        internal Fragment? ParentFragment { get; }

        internal FragmentActivity? Activity => _activity ?? ParentFragment?.Activity;

        public IList<Fragment> Fragments => _fragments.ToList();

        public int BackStackEntryCount => _backStack.Count;

        public IBackStackEntry GetBackStackEntryAt(int index) => _backStack[index];

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public bool PopBackStackImmediate()
        {
            if (_backStack.Count == 0)
                return false;
            var transaction = _backStack[^1];
            _backStack.RemoveAt(_backStack.Count - 1);
            transaction.Revert();
            return true;
        }

        internal void Remember(FragmentTransaction transaction) => _backStack.Add(transaction);

        public interface IBackStackEntry : IJavaObject
        {
            string? Name { get; }
        }

        internal void Attach(Fragment fragment, int containerId, string? tag)
        {
            fragment.Id = containerId;
            fragment.Tag = tag;
            fragment.ParentFragmentManager = this;
            // A fragment that is already added is listed twice here; AndroidX throws
            // IllegalStateException.
            _fragments.Add(fragment);
            MoveTo(fragment, _hostState);
        }

        internal void Detach(Fragment fragment)
        {
            if (!_fragments.Remove(fragment))
                return;
            // A removed fragment goes down to None, with OnDestroy, even when its transaction is
            // on the back stack; AndroidX keeps such a fragment at Created, and a pop gives it a
            // new view without a new OnCreate.
            MoveTo(fragment, State.None);
            fragment.ParentFragmentManager = null;
        }

        internal void MoveHostTo(State state)
        {
            _hostState = state;
            foreach (var fragment in _fragments.ToList())
                MoveTo(fragment, state);
        }

        void MoveTo(Fragment fragment, State target)
        {
            while (fragment.LifecycleState < target)
            {
                switch (fragment.LifecycleState)
                {
                    case State.None:
                        fragment.LifecycleState = State.Created;
                        fragment.OnCreate(null);
                        break;
                    case State.Created:
                        fragment.LifecycleState = State.ViewCreated;
                        CreateView(fragment);
                        break;
                    case State.ViewCreated:
                        fragment.LifecycleState = State.Started;
                        fragment.OnStart();
                        break;
                    case State.Started:
                        fragment.LifecycleState = State.Resumed;
                        fragment.OnResume();
                        break;
                }
                fragment.ChildFragmentManager.MoveHostTo(fragment.LifecycleState);
            }
            while (fragment.LifecycleState > target)
            {
                fragment.ChildFragmentManager.MoveHostTo(fragment.LifecycleState - 1);
                switch (fragment.LifecycleState)
                {
                    case State.Resumed:
                        fragment.OnPause();
                        break;
                    case State.Started:
                        fragment.OnStop();
                        break;
                    case State.ViewCreated:
                        fragment.OnDestroyView();
                        fragment.View?.Parent?.RemoveView(fragment.View);
                        fragment.View = null;
                        break;
                    case State.Created:
                        fragment.OnDestroy();
                        break;
                }
                fragment.LifecycleState--;
            }
        }

        void CreateView(Fragment fragment)
        {
            // A container id that finds no ViewGroup leaves the view unattached; AndroidX throws
            // IllegalArgumentException when no view has the id.
            var container = fragment.Id == 0 ? null
                : (ParentFragment != null ? ParentFragment.View?.FindViewById(fragment.Id) : _activity?.FindViewById(fragment.Id)) as ViewGroup;
            var inflater = LayoutInflater.From(fragment.RequireContext());
            var view = fragment.OnCreateView(inflater, container, null);
            if (view == null)
                return;
            fragment.View = view;
            if (fragment.IsHidden)
                view.Visibility = ViewStates.Gone;
            if (view.Parent == null)
                container?.AddView(view);
            fragment.OnViewCreated(view, null);
        }
    }

    // Runs when committed; one added to the back stack is undone by a pop.
    public class FragmentTransaction : Java.Lang.Object, FragmentManager.IBackStackEntry
    {
        readonly FragmentManager _manager;
        readonly List<(bool Add, Fragment Fragment, int ContainerId, string? Tag)> _ops = new();
        bool _addToBackStack;

        internal FragmentTransaction(FragmentManager manager) => _manager = manager;

        public string? BackStackName { get; private set; }

        string? FragmentManager.IBackStackEntry.Name => BackStackName;

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string? tag)
        {
            _ops.Add((true, fragment, containerViewId, tag));
            return this;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string? tag)
        {
            // The fragments to remove are the ones in the container when Replace is called;
            // AndroidX finds them when the transaction runs.
            foreach (var existing in _manager.Fragments.Where(f => f.Id == containerViewId))
                _ops.Add((false, existing, existing.Id, existing.Tag));
            return Add(containerViewId, fragment, tag);
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            _ops.Add((false, fragment, fragment.Id, fragment.Tag));
            return this;
        }

        // A hide or a show has no container. A hidden fragment keeps its state and view; the view is gone from the screen.
        const int NoContainer = -1;

        public FragmentTransaction Hide(Fragment fragment)
        {
            _ops.Add((false, fragment, NoContainer, null));
            return this;
        }

        public FragmentTransaction Show(Fragment fragment)
        {
            _ops.Add((true, fragment, NoContainer, null));
            return this;
        }

        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;

        public FragmentTransaction AddToBackStack(string? name)
        {
            _addToBackStack = true;
            BackStackName = name;
            return this;
        }

        /// <summary>
        /// The ops run before Commit returns, a second Commit runs them again, and 0 is returned;
        /// AndroidX schedules the transaction for later, throws on a second commit, and returns the
        /// back stack entry's number or a negative one.
        /// </summary>
        public int Commit()
        {
            foreach (var (add, fragment, containerId, tag) in _ops)
            {
                if (containerId == NoContainer)
                    SetHidden(fragment, !add);
                else if (add)
                    _manager.Attach(fragment, containerId, tag);
                else
                    _manager.Detach(fragment);
            }
            if (_addToBackStack)
                _manager.Remember(this);
            return 0;
        }

        public int CommitAllowingStateLoss() => Commit();

        static void SetHidden(Fragment fragment, bool hidden)
        {
            var changed = fragment.IsHidden != hidden;
            fragment.IsHidden = hidden;
            if (fragment.View != null)
                fragment.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            if (changed)
                fragment.OnHiddenChanged(hidden);
        }

        internal void Revert()
        {
            for (var i = _ops.Count - 1; i >= 0; i--)
            {
                var (add, fragment, containerId, tag) = _ops[i];
                if (containerId == NoContainer)
                    SetHidden(fragment, add);
                else if (add)
                    _manager.Detach(fragment);
                else
                    _manager.Attach(fragment, containerId, tag);
            }
        }
    }
}
