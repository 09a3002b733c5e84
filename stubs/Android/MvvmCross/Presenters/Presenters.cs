// Stand-in for MvvmCross's Android part (not served here): presentation attributes and hints, and the Android presenter base (view model type -> view type from the app's views; fragments shown and closed in the top activity).
using System.Reflection;
using AndroidX.Fragment.App;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Attributes;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters.Attributes
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public abstract class MvxBasePresentationAttribute : Attribute
    {
        public Type? ViewType { get; set; }

        public Type? ViewModelType { get; set; }
    }
}

namespace MvvmCross.Presenters
{
    /// <summary>
    /// A view that decides how it is shown for each request; the presenter asks a new instance.
    /// </summary>
    public interface IMvxOverridePresentationAttribute
    {
        MvxBasePresentationAttribute? PresentationAttribute(MvxViewModelRequest request);
    }
}

namespace MvvmCross.Presenters.Hints
{
    public class MvxClosePresentationHint : MvxPresentationHint
    {
        public MvxClosePresentationHint(IMvxViewModel viewModelToClose) => ViewModelToClose = viewModelToClose;

        public IMvxViewModel ViewModelToClose { get; }
    }
}

namespace MvvmCross.Platforms.Android.Presenters.Attributes
{
    /// <summary>
    /// A fragment put into the view FragmentContentId of the top activity, with these animations (resource ids;
    /// int.MinValue is none), on the back stack when AddToBackStack is set.
    /// </summary>
    public class MvxFragmentPresentationAttribute : MvxBasePresentationAttribute
    {
        public const int DefaultAnimation = int.MinValue;

        public int FragmentContentId { get; set; }

        public bool AddToBackStack { get; set; }

        public string? Tag { get; set; }

        public int EnterAnimation { get; set; } = DefaultAnimation;

        public int ExitAnimation { get; set; } = DefaultAnimation;

        public int PopEnterAnimation { get; set; } = DefaultAnimation;

        public int PopExitAnimation { get; set; } = DefaultAnimation;
    }
}

namespace MvvmCross.Platforms.Android.Presenters
{
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }

    public class MvxAndroidViewPresenter : IMvxAndroidViewPresenter
    {
        readonly Dictionary<Type, Type> _viewTypes = new();

        /// <summary>
        /// Each concrete MvxFragment&lt;TViewModel&gt; or MvxActivity&lt;TViewModel&gt; of the assemblies is the view of its
        /// TViewModel (the first one found).
        /// </summary>
        public MvxAndroidViewPresenter(IEnumerable<Assembly> androidViewAssemblies)
        {
            foreach (var type in androidViewAssemblies.Distinct().SelectMany(a => a.GetTypes()))
                if (!type.IsAbstract && !type.ContainsGenericParameters && ViewModelTypeOf(type) is { } viewModelType)
                    _viewTypes.TryAdd(viewModelType, type);
        }

        protected virtual FragmentActivity? CurrentActivity
            => Mvx.IoCProvider?.TryResolve(out IMvxAndroidCurrentTopActivity top) == true ? top.Activity as FragmentActivity : null;

        public virtual Type GetViewType(Type viewModelType)
            => _viewTypes.TryGetValue(viewModelType, out var viewType) ? viewType : throw new KeyNotFoundException($"No view for {viewModelType.FullName}");

        /// <summary>
        /// The view's own answer (IMvxOverridePresentationAttribute), else its class attribute, else a plain
        /// fragment attribute; ViewType and ViewModelType are filled in.
        /// </summary>
        public virtual MvxBasePresentationAttribute GetPresentationAttribute(MvxViewModelRequest request)
        {
            var viewType = GetViewType(request.ViewModelType);
            var attribute = GetOverridePresentationAttribute(request, viewType)
                ?? viewType.GetCustomAttribute<MvxBasePresentationAttribute>(true)
                ?? new MvxFragmentPresentationAttribute();
            attribute.ViewType ??= viewType;
            attribute.ViewModelType ??= request.ViewModelType;
            return attribute;
        }

        protected virtual MvxBasePresentationAttribute? GetOverridePresentationAttribute(MvxViewModelRequest request, Type viewType)
        {
            if (!typeof(IMvxOverridePresentationAttribute).IsAssignableFrom(viewType))
                return null;
            var view = (IMvxOverridePresentationAttribute)Activator.CreateInstance(viewType)!;
            using (view as IDisposable)
                return view.PresentationAttribute(request);
        }

        /// <summary>
        /// Shows a fragment view as its attribute says; anything else is left to a subclass (false).
        /// </summary>
        public virtual Task<bool> Show(MvxViewModelRequest request)
            => GetPresentationAttribute(request) is MvxFragmentPresentationAttribute { ViewType: { } viewType } fragmentAttribute
               && typeof(MvxFragment).IsAssignableFrom(viewType)
                ? Task.FromResult(ShowFragment(fragmentAttribute, request))
                : Task.FromResult(false);

        /// <summary>
        /// Replaces what FragmentContentId holds in the top activity with the view's fragment.
        /// </summary>
        protected virtual bool ShowFragment(MvxFragmentPresentationAttribute attribute, MvxViewModelRequest request)
        {
            if (CurrentActivity is not { } activity)
                return false;
            var fragment = CreateFragment(attribute.ViewType!, request);
            var tag = attribute.Tag ?? attribute.ViewType!.Name;
            var transaction = activity.SupportFragmentManager.BeginTransaction();
            if (attribute.EnterAnimation != MvxFragmentPresentationAttribute.DefaultAnimation || attribute.ExitAnimation != MvxFragmentPresentationAttribute.DefaultAnimation)
                transaction.SetCustomAnimations(attribute.EnterAnimation, attribute.ExitAnimation, attribute.PopEnterAnimation, attribute.PopExitAnimation);
            transaction.Replace(attribute.FragmentContentId, fragment, tag);
            if (attribute.AddToBackStack)
                transaction.AddToBackStack(tag);
            transaction.Commit();
            return true;
        }

        /// <summary>
        /// A new fragment of the type with the request's view model (loaded when the request does not carry one).
        /// </summary>
        protected virtual MvxFragment CreateFragment(Type fragmentType, MvxViewModelRequest request)
        {
            var fragment = (MvxFragment)Activator.CreateInstance(fragmentType)!;
            fragment.ViewModel = request is MvxViewModelInstanceRequest instanceRequest
                ? instanceRequest.ViewModelInstance
                : Mvx.IoCProvider!.Resolve<IMvxViewModelLoader>().LoadViewModel(request);
            return fragment;
        }

        /// <summary>
        /// Closes the fragment showing the view model (in the top activity or a fragment inside it), else finishes
        /// the top activity when it shows it.
        /// </summary>
        public virtual Task<bool> Close(IMvxViewModel viewModel)
        {
            if (CurrentActivity is not { } activity)
                return Task.FromResult(false);
            if (FindFragment(activity.SupportFragmentManager, viewModel) is { } fragment)
                return Task.FromResult(CloseFragment(fragment));
            if (activity is MvxActivity mvxActivity && ReferenceEquals(mvxActivity.ViewModel, viewModel))
            {
                activity.Finish();
                return Task.FromResult(true);
            }
            return Task.FromResult(false);
        }

        protected static MvxFragment? FindFragment(FragmentManager fragmentManager, IMvxViewModel viewModel)
        {
            foreach (var fragment in fragmentManager.Fragments.Reverse())
            {
                if (fragment is MvxFragment mvxFragment && ReferenceEquals(mvxFragment.ViewModel, viewModel))
                    return mvxFragment;
                if (FindFragment(fragment.ChildFragmentManager, viewModel) is { } child)
                    return child;
            }
            return null;
        }

        /// <summary>
        /// The last fragment added to a manager with a back stack is popped; any other is removed.
        /// </summary>
        protected virtual bool CloseFragment(Fragment fragment)
        {
            var fragmentManager = fragment.ParentFragmentManager!;
            if (fragmentManager.BackStackEntryCount > 0 && ReferenceEquals(fragmentManager.Fragments.LastOrDefault(), fragment))
                return fragmentManager.PopBackStackImmediate();
            fragmentManager.BeginTransaction().Remove(fragment).Commit();
            return true;
        }

        /// <summary>
        /// Handles MvxClosePresentationHint; any other hint is left to a subclass (false).
        /// </summary>
        public virtual Task<bool> ChangePresentation(MvxPresentationHint hint)
            => hint is MvxClosePresentationHint close ? Close(close.ViewModelToClose) : Task.FromResult(false);

        static Type? ViewModelTypeOf(Type viewType)
        {
            for (var type = viewType; type != null; type = type.BaseType)
                if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(MvxFragment<>) || type.GetGenericTypeDefinition() == typeof(MvxActivity<>)))
                    return type.GetGenericArguments()[0];
            return null;
        }
    }
}
