using Android.OS;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Talvotor.Android.Adapters;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Achievements;
using Talvotor.Core.ViewModels.Achievements.Items;

namespace Talvotor.Android.Views.Achievements;

/// <summary>
/// The achievements pushed inside a tab: the sections are one list, a header, then each section's title and rows.
/// </summary>
public class AchievementsFragment : BaseTabPushFragment<AchievementsViewModel>
{
    public AchievementsFragment() : base(Resource.Layout.fragment_achievements)
    {
    }

    public override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.achievementsRecyclerView)!;
        recyclerView.Adapter = new NestedCollectionRecyclerViewAdapter<AchievementItemBaseVM>((IMvxAndroidBindingContext)BindingContext)
        {
            ItemTemplateSelector = new AchievementTemplateSelector()
        };

        using var set = CreateBindingSet();
        set.Bind(recyclerView).For(v => v.ItemsSource).To(vm => vm.AchievementSections);
    }

    /// <summary>
    /// One layout for each kind of row; the layout id is the view type.
    /// </summary>
    private class AchievementTemplateSelector : IMvxTemplateSelector
    {
        public int ItemTemplateId { get; set; }

        public int GetItemViewType(object? forItemObject) => forItemObject switch
        {
            AchievementItemHeaderItemVM => Resource.Layout.item_achievements_header,
            AchievementItemTitleItemVM => Resource.Layout.item_achievements_title,
            _ => Resource.Layout.item_achievement,
        };

        public int GetItemLayoutId(int fromViewType) => fromViewType;
    }
}
