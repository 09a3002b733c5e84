/*
 * Onboarding pager whose page indicators and next button follow the selected page. The pager's
 * adapter draws pages from the binding context. Each page change goes through one command, which
 * updates the button icon and the indicator row. The next button moves one page forward, or on the
 * last page runs the view model's skip command. The command assumes the indicator row has at least
 * one child per item, each holding an indicator view.
 */
using System;
using System.Windows.Input;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Talvotor.Android.Controls.BindableViewPager;
using Talvotor.Android.Controls.BindableViewPager.Adapters;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.Localization.Onboarding;
using Talvotor.Core.ViewModels.Onboarding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;

namespace Talvotor.Android.Views.Onboarding;

public class OnboardingFragment() : BaseRootFragment<OnboardingViewModel>(Resource.Layout.fragment_onboarding, int.MinValue)
{
    private BindableViewPager? viewPager;
    private MvxLinearLayout? pageControl;
    private ImageButton? nextButton;
    
    /// <summary>
    /// Created once on first access, so the pager and the initial call share one command instance.
    /// </summary>
    private ICommand? _pageSelected;

    public ICommand PageSelected
    {
        get => _pageSelected ??= new MvxCommand<int>(index =>
        {
            // Only the last page gets the icon for going on; with 3 items, index 2 shows it and
            // indexes 0 and 1 show the next arrow.
            nextButton!.SetImageResource(index != ViewModel.Items.Count - 1
                ? Resource.Drawable.ic_next
                : Resource.Drawable.ic_to_second_step);

            for (int i = 0; i < ViewModel.Items.Count; i++)
            {
                var layout = pageControl!.GetChildAt(i);
                var indicator = layout!.FindViewById(Resource.Id.indicatorView);
                // Exactly one indicator, the one at the selected index, is marked selected; the
                // rest are cleared.
                indicator!.Selected = i == index;
            }
        });
    }
    
    public override View? OnCreateView(LayoutInflater inflater, ViewGroup container,
        Bundle savedInstanceState)
    {
        var view = base.OnCreateView(inflater, container, savedInstanceState);

        viewPager = view!.FindViewById<BindableViewPager>(Resource.Id.view_pager);
        viewPager!.Adapter = new BindableViewPagerAdapter(Context!, BindingContext);
        viewPager.PageSelectedCommand = PageSelected;
        
        pageControl = view.FindViewById<MvxLinearLayout>(Resource.Id.page_controller);
        nextButton = view.FindViewById<ImageButton>(Resource.Id.rightButton);
        nextButton!.Click += NextButtonClicked;

        // Runs once at creation so the icon and indicators match the starting page before any
        // swipe.
        PageSelected?.Execute(viewPager.CurrentPageIndex);
        
        return view;
    }

    private void NextButtonClicked(object? sender, EventArgs ev)
    {
        // On the last page the button leaves onboarding instead of moving forward.
        if (viewPager!.CurrentPageIndex == ViewModel.Items.Count - 1)
        {
            ViewModel.SkipCommand?.Execute();
        }
        else
        {
            // The pre-increment moves the pager to the next page, and that new index is passed to
            // the command. From page 0, the pager goes to page 1 and the command gets 1.
            PageSelected?.Execute(++viewPager.CurrentPageIndex);
        }
    }
    
    public override void OnDestroyView()
    {
        if (nextButton != null)
        {
            // Unsubscribing before the view goes away drops the handler's hold on this fragment;
            // the field is cleared so it no longer points at a dead view.
            nextButton.Click -= NextButtonClicked;
            nextButton = null;
        }

        base.OnDestroyView();
    }
}
