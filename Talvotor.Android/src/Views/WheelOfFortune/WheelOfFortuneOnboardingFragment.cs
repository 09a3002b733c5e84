/*
 * Shows the onboarding pages in a ViewPager2 bound to the view model's Items, giving each page an
 * image picked by its page number. A tab layout follows the pager, and selecting a tab stores the
 * page in the view model and shows that page's description. The action button moves to the next
 * page, or on the last page runs the completion command.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager2.Widget;
using Google.Android.Material.Tabs;
using Talvotor.Android.Callbacks;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.Localization.WheelOfFortune;
using Talvotor.Core.ViewModels.WheelOfFortune.Onboarding;
using Talvotor.Core.ViewModels.WheelOfFortune.Onboarding.Items;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.DroidX.RecyclerView.Model;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Talvotor.Android.Views.WheelOfFortune;

public class WheelOfFortuneOnboardingFragment : BaseModalFragment<WheelOfFortuneOnboardingViewModel>
{
    public WheelOfFortuneOnboardingFragment() : base(Resource.Layout.fragment_wheel_of_fortune_onboarding, int.MinValue)
    { }

    public override void OnViewCreated(View view, global::Android.OS.Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);
        var pager = view.FindViewById<ViewPager2>(Resource.Id.pager)!;
        var adapter = pager.Adapter as MvxRecyclerAdapter;
        // The image handler is attached only when a new adapter is created, so an existing adapter
        // is reused as is.
        if (adapter == null)
        {
            adapter = new MvxRecyclerAdapter((IMvxAndroidBindingContext)BindingContext)
            {
                ItemTemplateSelector = new MvxDefaultTemplateSelector
                {
                    ItemTemplateId = Resource.Layout.item_onboarding_item,
                },
            };

            adapter.MvxViewHolderBound += args =>
            {
                var item = args.DataContext as WheelOfFortuneOnboardingItemVM;

                var image = args.Holder.ItemView.FindViewById<ImageView>(Resource.Id.itemOnboardingImage)!;
                // Pages 0 to 2 each have their own drawable; any other page number clears the
                // image.
                var drawable = item!.Page switch
                {
                    0 => global::Android.App.Application.Context.Resources!.GetDrawable(Resource.Drawable.onboarding_fortune_cat, null),
                    1 => global::Android.App.Application.Context.Resources!.GetDrawable(Resource.Drawable.onboarding_free_spin, null),
                    2 => global::Android.App.Application.Context.Resources!.GetDrawable(Resource.Drawable.onboarding_gift, null),
                    _ => null,
                };
                image.SetImageDrawable(drawable);
            };

            pager.Adapter = adapter;
        }

        var onboardingTab = view.FindViewById<TabLayout>(Resource.Id.tabLayout)!;
        var onboardingPageText = view.FindViewById<TextView>(Resource.Id.onboardingPageText)!;
        // Besides updating the text, the selected position is stored as the view model's
        // CurrentPage; positions beyond 2 show empty text.
        onboardingTab.TabSelected += (_, args) =>
        {
            var page = args.Tab!.Position;
            ViewModel!.CurrentPage = page;
            onboardingPageText.Text = page switch
            {
                0 => WheelOfFortuneResources.OnboardingDescription1,
                1 => WheelOfFortuneResources.OnboardingDescription2,
                2 => WheelOfFortuneResources.OnboardingDescription3,
                _ => string.Empty,
            };
        };

        // The strategy sets nothing, so the tabs carry no text or icon of their own.
        var tabLayoutMediator = new TabLayoutMediator(onboardingTab, pager, true, true, new TabConfigurationStrategy((_, _) =>
        {
        }));
        tabLayoutMediator.Attach();

        using (var bindingSet = CreateBindingSet())
        {
            bindingSet.Bind(adapter).For(a => a.ItemsSource).To(vm => vm.Items);
            var root = view.FindViewById<ImageView>(Resource.Id.actionButton);
            root!.Click += (_, _) =>
            {
                // With 3 items, a tap on item 2 completes onboarding, while a tap on item 0
                // scrolls smoothly to item 1.
                if (pager.CurrentItem == ViewModel!.Items.Count - 1)
                {
                    ViewModel.CompleteOnboardingCommand.Execute();
                }
                else
                {
                    pager.SetCurrentItem(pager.CurrentItem + 1, true);
                }
            };
        }
    }
}
