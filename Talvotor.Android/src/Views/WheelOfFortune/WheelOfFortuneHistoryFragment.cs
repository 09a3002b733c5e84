/*
 * Shows the history in a ViewPager2 whose pages come from the view model's HistoryPages, with a
 * TabLayoutMediator linking tabs to pages. The second tab's title includes the item count of the
 * second page and is rebuilt whenever that collection changes. The bottom system-bar inset is
 * stored by a window-insets listener and added to the bottom padding of each page's list when its
 * holder is bound.
 */
using System.Collections.Specialized;
using Android.OS;
using Android.Views;
using AndroidX.Core.Graphics;
using AndroidX.Core.View;
using AndroidX.ViewPager2.Widget;
using Google.Android.Material.Tabs;
using Talvotor.Android.Callbacks;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.Localization.WheelOfFortune;
using Talvotor.Core.ViewModels.WheelOfFortune.History;
using Talvotor.Core.ViewModels.WheelOfFortune.History.Items;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.DroidX.RecyclerView.Model;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Talvotor.Android.Views.WheelOfFortune;

public class WheelOfFortuneHistoryFragment : BaseModalFragment<WheelOfFortuneHistoryViewModel>
{
    public WheelOfFortuneHistoryFragment() : base(Resource.Layout.fragment_wheel_of_fortune_history, int.MinValue)
    { }

    private ViewPager2? _viewPager;
    private TabLayout? _tabLayout;
    private TabLayoutMediator? _mediator;
    private int _insetPaddingBottom;
    private int? _basePaddingBottom;

    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);
        _viewPager = view.FindViewById<ViewPager2>(Resource.Id.pager);
        // An adapter already on the pager is reused instead of being replaced.
        var adapter = _viewPager.Adapter as MvxRecyclerAdapter;
        if (adapter == null)
        {
            adapter = new MvxRecyclerAdapter((IMvxAndroidBindingContext)BindingContext)
            {
                ItemTemplateSelector = new MvxDefaultTemplateSelector
                {
                    ItemTemplateId = Resource.Layout.item_history_page,
                },
            };
            _viewPager.Adapter = adapter;
        }
        (_viewPager.Adapter as MvxRecyclerAdapter)!.MvxViewHolderBound += OnMvxViewHolderBound;
        _tabLayout = view.FindViewById<TabLayout>(Resource.Id.tabLayout);
        // Needs at least two history pages when the view is created; a second page with 3 items
        // gives a tab titled with the win label followed by " (3)".
        _mediator = new TabLayoutMediator(_tabLayout, _viewPager, true, true, new TabNameConfigurationStrategy(
        [
            WheelOfFortuneResources.HistoryAllItemsTitle,
            $"{WheelOfFortuneResources.HistoryWinItemsTitle} ({ViewModel!.HistoryPages[1].Items.Count})"
        ]));
        _mediator.Attach();
        ViewModel!.HistoryPages[1].Items.CollectionChanged += ItemsOnCollectionChanged;
        Toolbar!.NavigationIcon = Context!.Resources!.GetDrawable(Resource.Drawable.ic_back, null);

        using (var bindingSet = CreateBindingSet())
        {
            bindingSet.Bind(adapter).For(a => a.ItemsSource).To(vm => vm.HistoryPages);
            // The stored inset is applied only when a page holder is bound; holders bound before
            // the listener first runs use 0.
            ViewCompat.SetOnApplyWindowInsetsListener(view, new OnApplyWindowInsetsListener(inset => { _insetPaddingBottom = inset; }));
        }
    }

    private void OnMvxViewHolderBound(MvxViewHolderBoundEventArgs e)
    {
        // Every page layout must contain the collectionView list.
        var recyclerView = e.Holder.ItemView.FindViewById<MvxRecyclerView>(Resource.Id.collectionView)!;
        // Padding is the layout's own bottom padding plus the inset, so a holder bound again keeps
        // the same padding.
        _basePaddingBottom ??= recyclerView.PaddingBottom;
        recyclerView.SetPadding(recyclerView.PaddingLeft, recyclerView.PaddingTop, recyclerView.PaddingRight, _basePaddingBottom.Value + _insetPaddingBottom);
    }

    private void ItemsOnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // Changes arriving before the view is set up are ignored.
        if (_mediator == null || _tabLayout == null || _viewPager == null)
        {
            return;
        }

        // Tab texts come from the strategy only when a mediator is attached, so a new mediator
        // with the current count replaces the old one.
        _mediator.Detach();
        _mediator = new TabLayoutMediator(_tabLayout, _viewPager, true, true, new TabNameConfigurationStrategy(
        [
            WheelOfFortuneResources.HistoryAllItemsTitle,
            $"{WheelOfFortuneResources.HistoryWinItemsTitle} ({ViewModel!.HistoryPages[1].Items.Count})"
        ]));

        _mediator.Attach();
    }

    public override void OnDestroyView()
    {
        // Unsubscribes so the pages' collection no longer rebuilds tabs for a destroyed view.
        ViewModel!.HistoryPages[1].Items.CollectionChanged -= ItemsOnCollectionChanged;
        base.OnDestroyView();
    }

    /// <summary>
    /// Reports the bottom system-bar inset to the callback and returns the insets unchanged, so
    /// they are not consumed.
    /// </summary>
    private class OnApplyWindowInsetsListener(Action<int> applyBottomInset) : Java.Lang.Object, IOnApplyWindowInsetsListener
    {
        public WindowInsetsCompat OnApplyWindowInsets(View view, WindowInsetsCompat insetsCompat)
        {
            var type = WindowInsetsCompat.Type.SystemBars();
            Insets insets = insetsCompat.GetInsets(type);
            applyBottomInset(insets.Bottom);
            return insetsCompat;
        }
    }
}
