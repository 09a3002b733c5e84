using Android.OS;
using AndroidX.AppCompat.Widget;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using Talvotor.Android.Presenter;
using Talvotor.Core.ViewModels.Base;

namespace Talvotor.Android.Views.Base.Fragment;

/// <summary>
/// Base of the app's fragments: the layout is inflated with its bindings; a toolbar with the id toolbar, when the
/// layout has one, shows the title, the back button and the menu (int.MinValue: none). Back closes the view model.
/// </summary>
public abstract class BaseFragment<TViewModel> : MvxFragment<TViewModel>, IMvxOverridePresentationAttribute, IBaseFragment
    where TViewModel : class, IMvxViewModel
{
    private readonly int _layoutId;
    private readonly int _menuId;
    private string? _title;
    private Callbacks.OnBackPressedCallback? _backPressedCallback;

    protected BaseFragment(int layoutId, int menuId = int.MinValue)
    {
        _layoutId = layoutId;
        _menuId = menuId;
    }

    protected BaseFragment(int layoutId, PresentationHint hint) : this(layoutId)
    {
        Hint = hint;
    }

    public PresentationHint Hint { get; }

    public Toolbar? Toolbar { get; private set; }

    public IMenu? ToolbarMenu { get; protected set; }

    /// <summary>
    /// The toolbar's title; the view model's title unless the fragment sets its own.
    /// </summary>
    public string? Title
    {
        get => _title;
        set
        {
            _title = value;
            if (Toolbar != null)
                Toolbar.Title = value;
        }
    }

    /// <summary>
    /// Whether the toolbar has a back button.
    /// </summary>
    protected virtual bool SetupNavigation => true;

    /// <summary>
    /// Whether back presses come to OnBackPressedCallback while the fragment is started.
    /// </summary>
    protected virtual bool RegisterBackPressedCallback => false;

    public abstract MvxBasePresentationAttribute? PresentationAttribute(MvxViewModelRequest request);

    public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
    {
        base.OnCreateView(inflater, container, savedInstanceState);
        return this.BindingInflate(_layoutId, container, false);
    }

    public override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        Toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
        if (Toolbar != null)
        {
            Title ??= (ViewModel as IBaseViewModel)?.Title;
            Toolbar.Title = Title;
            if (SetupNavigation)
            {
                Toolbar.NavigationIcon = Resources.GetDrawable(Resource.Drawable.ic_back, null);
                Toolbar.NavigationClick += BackNavigationClick;
            }
            CreateOptionsMenu();
        }

        if (RegisterBackPressedCallback)
        {
            _backPressedCallback = new Callbacks.OnBackPressedCallback(OnBackPressedCallback);
            RequireActivity().OnBackPressedDispatcher.AddCallback(this, _backPressedCallback);
        }
    }

    /// <summary>
    /// A fragment hidden under another one (or in another tab) leaves back presses to the one shown; its view model,
    /// and those of the child fragments shown in it, disappear and appear again with it, as they do when a fragment
    /// pauses and resumes.
    /// </summary>
    public override void OnHiddenChanged(bool hidden)
    {
        base.OnHiddenChanged(hidden);
        if (_backPressedCallback != null)
            _backPressedCallback.Enabled = !hidden;
        if (hidden)
            ViewModel?.ViewDisappearing();
        else
            ViewModel?.ViewAppearing();
        foreach (var child in ChildFragmentManager.Fragments.Where(f => !f.IsHidden))
            child.OnHiddenChanged(hidden);
    }

    public override void OnDestroyView()
    {
        if (Toolbar != null)
        {
            Toolbar.NavigationClick -= BackNavigationClick;
            Toolbar = null;
        }
        ToolbarMenu = null;
        _backPressedCallback?.Remove();
        _backPressedCallback = null;

        base.OnDestroyView();
    }

    /// <summary>
    /// Puts the menu into the toolbar.
    /// </summary>
    protected virtual void CreateOptionsMenu()
    {
        if (Toolbar == null || _menuId == int.MinValue)
            return;
        Toolbar.InflateMenu(_menuId);
        ToolbarMenu = Toolbar.Menu;
    }

    public virtual bool OnBackPressed() => false;

    public void NavigateBack() => OnBackPressedCallback();

    protected void BackNavigationClick(object? sender, Toolbar.NavigationClickEventArgs e) => OnBackPressedCallback();

    /// <summary>
    /// The toolbar's back button, and back presses when registered: the view model is closed.
    /// </summary>
    protected virtual void OnBackPressedCallback()
    {
        Mvx.IoCProvider!.Resolve<IMvxNavigationService>().Close(ViewModel);
    }
}
