/*
 * Runs the wheel-of-fortune screen. Bindings from the view model deliver a wheel configuration, a
 * spin request carrying a sector index, and a request to show the history menu item. A spin
 * rotates the wheel view with a ValueAnimator, vibrates as sectors pass the pointer and flags the
 * view model while it turns. At the end of a spin it plays one of two animations and fades in the
 * award panel, whose open state is kept in the saved-instance bundle. Sharing opens a chooser
 * through an activity-result launcher and reports a repost when the result is OK.
 */
using System.Timers;
using Android;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.ViewPager2.Widget;
using Com.Ralvitix.Teldanor.Core.Widget;
using Google.Android.Material.Tabs;
using Talvotor.API.Models.WheelOfFortune.Award;
using Talvotor.Android.Callbacks;
using Talvotor.Android.Listeners;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core;
using Talvotor.Core.Extensions;
using Talvotor.Core.Localization;
using Talvotor.Core.Localization.WheelOfFortune;
using Talvotor.Core.Services.UserDialogs;
using Talvotor.Core.ViewModels.WheelOfFortune.Wheel;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;

namespace Talvotor.Android.Views.WheelOfFortune;

public class WheelOfFortuneFragment : BaseModalFragment<WheelOfFortuneViewModel>
{
    /// <summary>
    /// Both interaction fields start with an instance so the setters below always have an old one
    /// to unsubscribe from before the binding swaps in the view model's instance.
    /// </summary>
    private MvxInteraction _unlockHistoryInteraction = new MvxInteraction();
    private MvxInteraction<int>? _spinWheelInteraction = new MvxInteraction<int>();
    public WheelOfFortuneFragment() : base(Resource.Layout.fragment_wheel_of_fortune, int.MinValue)
    {
    }

    protected override bool RegisterBackPressedCallback => true;
    public MvxInteraction UnlockHistoryInteraction
    {
        get => _unlockHistoryInteraction;
        set
        {
            // Detaching from the replaced instance first keeps exactly one subscription, so a
            // stale interaction can no longer trigger this fragment.
            _unlockHistoryInteraction.Requested -= UnlockHistoryInteractionRequested;
            _unlockHistoryInteraction = value;
            _unlockHistoryInteraction.Requested += UnlockHistoryInteractionRequested;
        }
    }
    public MvxInteraction<int>? SpinWheelInteraction
    {
        get => _spinWheelInteraction;
        set
        {
            _spinWheelInteraction.Requested -= SpinWheelInteractionRequested;
            _spinWheelInteraction = value;
            _spinWheelInteraction.Requested += SpinWheelInteractionRequested;
        }
    }

    private WheelOfFortuneView? _wheelOfFortuneView;
    private View? _awardView;
    private View? _shareView;
    private ValueAnimator? _animator;
    private Vibrator? _vibrator;
    private AndroidX.Activity.Result.ActivityResultLauncher? _shareLauncher;
    private TeldaNorAnimation? _teldaNorAnimationDefault;
    private TeldaNorAnimation? _teldaNorAnimationSuperprize;
    private bool _awardWindowVisible;
    private const string BundleAwardWindowVisible = "WheelOfFortuneFragment_awardWindowVisible";
    
    /// <summary>
    /// Acts as a trigger for the binding: the getter always reports true, and every value the
    /// binding sets, true or false, rebuilds the wheel through SetupWheel.
    /// </summary>
    public bool WheelIsInitialized
    {
        get => true;
        set => SetupWheel();
    }

    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);
        using (var bindingSet = CreateBindingSet())
        {
            bindingSet.Bind(this).For(v=>v.WheelIsInitialized).To(vm=>vm.WheelIsInitialized);
            bindingSet.Bind(this).For(v=>v.SpinWheelInteraction).To(vm=>vm.SpinWheelInteraction);
            bindingSet.Bind(this).For(v=>v.UnlockHistoryInteraction).To(vm=>vm!.UnlockHistoryInteraction);
            
            _wheelOfFortuneView = view!.FindViewById<WheelOfFortuneView>(Resource.Id.wheelOfFortuneView);
            _teldaNorAnimationDefault = view.FindViewById<TeldaNorAnimation>(Resource.Id.teldaNorAnimationDefault)!;
            _teldaNorAnimationSuperprize = view.FindViewById<TeldaNorAnimation>(Resource.Id.teldaNorAnimatioSuperprize);
            _awardView = view.FindViewById<View>(Resource.Id.awardView);
            _shareView = view.FindViewById<View>(Resource.Id.shareView);
            _shareView.Click += ShareViewOnClick;
            // Restores whether the award panel was open before the fragment was recreated.
            if (savedInstanceState != null)
            {
                _awardWindowVisible = savedInstanceState.GetBoolean(BundleAwardWindowVisible);
            }
            
            // A restored open panel is shown at once at full opacity, without the fade used after
            // a spin.
            if (_awardWindowVisible)
            {
                _awardView.Alpha = 1;
                _awardView.Visibility = ViewStates.Visible;
            }
            
            var awardTitle = view.FindViewById<TextView>(Resource.Id.awardTitle)!;
            // Coupon awards get the coupons title; every other listed award type shares the
            // uppercase transactions title.
            bindingSet.Bind(awardTitle).For(v=>v.Text).To(vm => vm!.Award!.AwardType)
                .WithDictionaryConversion(new Dictionary<WheelOfFortuneAward, string>
                {
                    { WheelOfFortuneAward.Coupon, WheelOfFortuneResources.AllCoupons.ToUpper() },
                    { WheelOfFortuneAward.PointsWithdrawalWin, WheelOfFortuneResources.AllTransactions.ToUpper() },
                    { WheelOfFortuneAward.PointsDropWin, WheelOfFortuneResources.AllTransactions.ToUpper() },
                    { WheelOfFortuneAward.SuperPrize, WheelOfFortuneResources.AllTransactions.ToUpper() },
                    { WheelOfFortuneAward.Bonus, WheelOfFortuneResources.AllTransactions.ToUpper() },
                });

            // Both the share button and the close button only close the panel; the chooser itself
            // is opened by the separate share view.
            view.FindViewById(Resource.Id.shareButton)!.Click += (_, _) => CloseAwardView();
            
            view.FindViewById(Resource.Id.closeAwardButton)!.Click += (_, _) => CloseAwardView();

            _shareLauncher = RegisterForActivityResult(new AndroidX.Activity.Result.Contract.ActivityResultContracts.StartActivityForResult(),
                new Callbacks.ActivityResultCallback<AndroidX.Activity.Result.ActivityResult>(result =>
                {
                    // Only an OK result counts as a repost; a cancelled or null result leaves the
                    // view model untouched.
                    if (result?.ResultCode == (int)Result.Ok) 
                    {
                        ViewModel?.AwardRepostCommand.Execute();
                    }
                }));

            view.FindViewById<Google.Android.Material.AppBar.AppBarLayout>(Resource.Id.appbarLayout)!.SetBackgroundColor(Color.Transparent);
            // Mutate gives this toolbar its own drawable state, so the tint applied next does not
            // change other places that load the same back icon.
            Toolbar!.NavigationIcon = Context!.Resources!.GetDrawable(Resource.Drawable.ic_back, null)!.Mutate()!;
            Toolbar.NavigationIcon?.SetTintList(ColorStateList.ValueOf(Resources!.GetColor(Resource.Color.primaryActiveColor, null)));

            // Before the first spin the history item stays hidden until the view model raises
            // UnlockHistoryInteraction.
            if (AppSettings.WheelOfFortuneFirstSpinDone)
            {
                CreateOptionsMenu();
            }
        }
        
        
        // Below Android 12 (API 31) the vibrator comes from the vibrator service; from Android 12
        // on, from the vibrator manager's default vibrator.
        if (global::Android.OS.Build.VERSION.SdkInt < global::Android.OS.BuildVersionCodes.S)
        {
            _vibrator = global::Android.App.Application.Context.GetSystemService(Context.VibratorService) as Vibrator;
        }
        else
        {
            var vibratorManager = global::Android.App.Application.Context.GetSystemService(Context.VibratorManagerService) as VibratorManager;
            _vibrator = vibratorManager?.DefaultVibrator;
        }
    }

    public override void OnSaveInstanceState(Bundle outState)
    {
        base.OnSaveInstanceState(outState);
        outState.PutBoolean(BundleAwardWindowVisible, _awardWindowVisible);
    }

    protected override void OnBackPressedCallback()
    {
        // Leaving mid-spin asks for confirmation: Exit runs the normal back handling, and Cancel
        // has no action, so the spin goes on.
        if (_animator?.IsRunning == true)
        {
            Mvx.IoCProvider?.Resolve<IUserDialogs>()?
                .TwoButtons(WheelOfFortuneResources.WheelExitTitle,
                    CommonResources.Exit,
                    CommonResources.Cancel,
                    () => base.OnBackPressedCallback(), null,
                    PositiveButtonLocation.Left);
        }
        else
        {
            base.OnBackPressedCallback();
        }
    }

    private void ShareViewOnClick(object sender, EventArgs e)
    {
        var sendIntent = new Intent();
        sendIntent.SetAction(Intent.ActionSend);
        // The shared text is the resource text, a space, then the link; with no view model the
        // link part is empty.
        sendIntent.PutExtra(Intent.ExtraText, WheelOfFortuneResources.AwardShareText + " " + ViewModel?.AwardShareLink);
        sendIntent.SetType("text/plain");
        Intent? shareIntent = Intent.CreateChooser(sendIntent, string.Empty);
        _shareLauncher?.Launch(shareIntent);
    }
    
    private void SetupWheel()
    {
        // Without a configuration nothing changes; the rotation is reset to 0 because each spin
        // animates from 0.
        if (ViewModel?.Configuration != null)
        {
            _wheelOfFortuneView!.Rotation = 0;
            _wheelOfFortuneView?.SetupWheel(ViewModel.Configuration);
        }
    }
    
    private void SpinWheelInteractionRequested(object? sender, MvxValueEventArgs<int> e)
    {
        var configuration = ViewModel?.Configuration;
        
        if (configuration==null)
        {
            return;
        }
        
        // Example: 8 sectors give 45°; SuperPrizeIndex 0 and a requested index 3 give (0 − 3) × 45
        // = −135°; with 5 spin rotations the target is 1800 − 135 = 1665°, which rests at 225°
        // after five full turns.
        var singleSectorAngle = 360f / configuration.NumberOfSectors;
        var pointerSectorDiff = (configuration.SuperPrizeIndex - e.Value) * singleSectorAngle;
        var randomSectorAngle = configuration.SpinRotations * 360 + pointerSectorDiff;
        
        _animator = ValueAnimator.OfFloat(0, randomSectorAngle);
        // Seconds become milliseconds, e.g. 4.5 s gives 4500 ms.
        _animator.SetDuration((long)(configuration.SpinTimeInSeconds * 1000));
        _animator.SetInterpolator(new AccelerateDecelerateInterpolator());
        _animator.AnimationStart += AnimatorOnAnimationStart;
        _animator.AnimationEnd += AnimatorOnAnimationEnd;
        // Captured per spin; it records whether the vibration has already fired for the sector now
        // under the pointer.
        var sectorEntered = false;
        _animator.Update += (_, _) =>
        {
            var animationValue = (float)_animator.AnimatedValue!;
            _wheelOfFortuneView!.Rotation = animationValue;
            // Shifting by half a sector makes the position within a sector start at a boundary.
            // With 45° sectors, rotation 30 gives 52.5 % 45 = 7.5, below 22.5, so it vibrates
            // once; rotation 10 gives 32.5, above 22.5, which re-arms the flag for the next
            // sector.
            animationValue = (animationValue + singleSectorAngle / 2) % 360;
            var sectorValueForPointer = animationValue % singleSectorAngle;
            if ((int)MathF.Round(sectorValueForPointer) < singleSectorAngle / 2)
            {
                if (!sectorEntered)
                {
                    sectorEntered = true;
                    VibrateOnSectorEnter();
                }
            }
            else if ((int)MathF.Round(sectorValueForPointer) > singleSectorAngle / 2 && sectorEntered)
            {
                sectorEntered = false;
            }
        };
        _animator.Start();
    }

    /// <summary>
    /// Clears the rotating flag and, when there is an award, shows and plays the super-prize
    /// animation for a super prize or the default one otherwise. It then fades the panel in over
    /// 300 ms and sets the open flag only when the fade ends, so a state save during the fade
    /// records the panel as closed.
    /// </summary>
    private void AnimatorOnAnimationEnd(object? sender, EventArgs e)
    {
        ViewModel!.WheelIsRotating = false;
        if (ViewModel.Award != null)
        {
            if (ViewModel.Award.AwardType == WheelOfFortuneAward.SuperPrize)
            {
                _teldaNorAnimationDefault!.Visibility = ViewStates.Invisible;
                _teldaNorAnimationSuperprize!.Visibility = ViewStates.Visible;
                _teldaNorAnimationSuperprize!.Play();
            }
            else
            {
                _teldaNorAnimationSuperprize!.Visibility = ViewStates.Invisible;
                _teldaNorAnimationDefault!.Visibility = ViewStates.Visible;
                _teldaNorAnimationDefault!.Play();
            }
        }
        _awardView!.Alpha = 0f;
        _awardView.Visibility = ViewStates.Visible;
        _awardView.Animate()?.Alpha(1).SetDuration(300)?.SetListener(new AnimatorListener(null,
            () => _awardWindowVisible = true, null, null));
        // Removes the start and end handlers from this animator; each spin creates a new animator
        // and subscribes again.
        if (_animator != null)
        {
            _animator.AnimationStart -= AnimatorOnAnimationStart;
            _animator.AnimationEnd -= AnimatorOnAnimationEnd;
        }
    }
    
    private void AnimatorOnAnimationStart(object? sender, EventArgs e)
    {
        ViewModel!.WheelIsRotating = true;
    }
    
    /// <summary>
    /// Fades the panel out over 300 ms; only after the fade does it hide the panel, tell the view
    /// model and clear the open flag.
    /// </summary>
    private void CloseAwardView()
    {
        _awardView!.Animate()?.Alpha(0).SetDuration(300)?.SetListener(new AnimatorListener(null,
            () =>
            {
                _awardView.Visibility = ViewStates.Invisible;
                ViewModel!.OnAwardClosedCommand.Execute();
                _awardWindowVisible = false;
            }, null, null));
    }

    private void VibrateOnSectorEnter()
    {
        // A 1 ms pulse at the platform default amplitude (-1); nothing happens when no vibrator
        // was found.
        _vibrator?.Vibrate(VibrationEffect.CreateOneShot(1L, -1));
    }

    private void CancelRotation()
    {
        // End jumps the animator to its final value and raises its end event, unlike Cancel.
        _animator?.End();
    }

    /// <summary>
    /// Creates the menu only when none exists yet, so repeated requests don't inflate the history
    /// item twice.
    /// </summary>
    private void UnlockHistoryInteractionRequested(object? sender, EventArgs e)
    {
        if(ToolbarMenu == null)
        {
            CreateOptionsMenu();
        }
    }

    /// <summary>
    /// Does nothing without a toolbar. Otherwise it inflates the menu, keeps it in ToolbarMenu so
    /// the check above sees it, and wires the history item to the history command, returning true
    /// to mark the click handled.
    /// </summary>
    protected void CreateOptionsMenu()
    {
        if (Toolbar == null)
        {
            return;
        }
        Toolbar.InflateMenu(Resource.Menu.wheel_of_fortune_popup_menu);
        ToolbarMenu = Toolbar.Menu;

        var menuItem = ToolbarMenu?.FindItem(Resource.Id.action_history);

        menuItem?.SetTitle(WheelOfFortuneResources.HistoryButtonTitle);

        menuItem?.SetOnMenuItemClickListener(new MenuItemClickListener(_ =>
        {
            ViewModel?.ToWheelHistoryCommand.Execute();
            return true;
        }));
    }

    public override void OnDestroyView()
    {
        // The spin is ended before its handlers are detached.
        CancelRotation();
        _spinWheelInteraction!.Requested -= SpinWheelInteractionRequested;
        if (_animator != null)
        {
            _animator.AnimationStart -= AnimatorOnAnimationStart;
            _animator.AnimationEnd -= AnimatorOnAnimationEnd;
        }
        base.OnDestroyView();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The view model's timer is disposed together with this fragment.
            ViewModel?.WheelOfFortuneTimer.Dispose();
        }
        base.Dispose(disposing);
    }
}
