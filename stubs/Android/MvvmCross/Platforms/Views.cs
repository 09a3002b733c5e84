// Stand-in for MvvmCross's Android part (not served here): the activity and fragment bases (a view model as the binding context's data context, told of the view's lifecycle; content inflated with bindings) and the top-activity tracker.
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android
{
    public interface IMvxAndroidCurrentTopActivity
    {
        global::Android.App.Activity? Activity { get; }
    }

    /// <summary>
    /// Knows the activity last created or resumed that is not destroyed yet; the Mvx activities report to it.
    /// </summary>
    public class MvxAndroidLifetimeMonitor : IMvxAndroidCurrentTopActivity
    {
        public global::Android.App.Activity? Activity { get; private set; }

        internal void OnActivated(global::Android.App.Activity activity) => Activity = activity;

        internal void OnDestroyed(global::Android.App.Activity activity)
        {
            if (ReferenceEquals(Activity, activity))
                Activity = null;
        }

        internal static MvxAndroidLifetimeMonitor? Instance
            => Mvx.IoCProvider?.TryResolve(out IMvxAndroidCurrentTopActivity current) == true ? current as MvxAndroidLifetimeMonitor : null;
    }
}

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>
    /// An AppCompat activity bound to its view model; SetContentView(layout) inflates with bindings.
    /// </summary>
    public class MvxActivity : AppCompatActivity, IMvxBindingContextOwner, IMvxLayoutInflaterHolder
    {
        public MvxActivity() => BindingContext = new MvxAndroidBindingContext(this, this);

        public IMvxBindingContext BindingContext { get; set; }

        public object? DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel? ViewModel
        {
            get => DataContext as IMvxViewModel;
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
        }

        public override void SetContentView(int layoutResID) => SetContentView(this.BindingInflate(layoutResID, null));

        protected override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            MvxAndroidLifetimeMonitor.Instance?.OnActivated(this);
            ViewModel?.ViewCreated();
        }

        protected override void OnResume()
        {
            base.OnResume();
            MvxAndroidLifetimeMonitor.Instance?.OnActivated(this);
            ViewModel?.ViewAppearing();
        }

        protected override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            ViewModel?.ViewDestroy(IsFinishing);
            BindingContext.ClearAllBindings();
            MvxAndroidLifetimeMonitor.Instance?.OnDestroyed(this);
            base.OnDestroy();
        }
    }

    /// <summary>
    /// Made by the host, it loads its TViewModel (through IMvxViewModelLoader) when created without one.
    /// </summary>
    public class MvxActivity<TViewModel> : MvxActivity where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel!;
            set => base.ViewModel = value;
        }

        protected override void OnCreate(Bundle? savedInstanceState)
        {
            if (base.ViewModel == null)
                ViewModel = (TViewModel)Mvx.IoCProvider!.Resolve<IMvxViewModelLoader>().LoadViewModel(new MvxViewModelRequest(typeof(TViewModel)));
            base.OnCreate(savedInstanceState);
        }
    }
}

namespace MvvmCross.Platforms.Android.Views.Fragments
{
    /// <summary>
    /// An AndroidX fragment bound to its view model (the presenter sets it); this.BindingInflate(layout, container,
    /// false) in OnCreateView inflates with bindings.
    /// </summary>
    public class MvxFragment : Fragment, IMvxBindingContextOwner, IMvxLayoutInflaterHolder
    {
        readonly IMvxBindingContext _ownBindingContext;

        public MvxFragment() => BindingContext = _ownBindingContext = new MvxAndroidBindingContext(null, this);

        /// <summary>
        /// A page fragment may take its parent's context, and so bind to the parent's view model.
        /// </summary>
        public IMvxBindingContext BindingContext { get; set; }

        LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater => LayoutInflater.From(RequireContext());

        public object? DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel? ViewModel
        {
            get => DataContext as IMvxViewModel;
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
        }

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ViewModel?.ViewCreated();
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppearing();
        }

        public override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        // The view's bindings go with it (those of a context borrowed from a parent stay with the parent).
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            if (ReferenceEquals(BindingContext, _ownBindingContext))
                BindingContext.ClearAllBindings();
        }

        public override void OnDestroy()
        {
            ViewModel?.ViewDestroy();
            base.OnDestroy();
        }
    }

    public class MvxFragment<TViewModel> : MvxFragment where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel!;
            set => base.ViewModel = value;
        }

        public MvxFluentBindingDescriptionSet<MvxFragment<TViewModel>, TViewModel> CreateBindingSet() => this.CreateBindingSet<MvxFragment<TViewModel>, TViewModel>();
    }

    public static class MvxFragmentExtensions
    {
        /// <summary>
        /// Makes the fragment's binding context inflate with this inflater (a context is made if it has none).
        /// </summary>
        public static void EnsureBindingContextIsSet(this MvxFragment fragment, LayoutInflater inflater)
        {
            if (fragment.BindingContext is IMvxAndroidBindingContext androidContext)
                androidContext.LayoutInflaterHolder = new MvxSimpleLayoutInflaterHolder(inflater);
            else
                fragment.BindingContext = new MvxAndroidBindingContext(fragment.Activity, new MvxSimpleLayoutInflaterHolder(inflater), fragment.DataContext);
        }
    }
}
