/*
 * Loads the user's achievement progress and the achievement definitions side by side, matches them
 * by Id, and groups the matched ones into list sections for display. LoadAchievements runs from
 * BackgroundInitialize. It sorts each item view model by its Status into earned, in-progress and
 * not-started lists. It then builds a header section with the earned items and the total count,
 * and adds a titled section only for each group that has items. Earned items get a callback that
 * re-sorts the header's earned collection once their reward is claimed.
 */
using Talvotor.API.Exceptions;
using Talvotor.API.Models.Achievements;
using Talvotor.Core.Extensions;
using Talvotor.Core.Localization.Achievements;
using Talvotor.Core.ViewModels.Achievements.Items;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Base.ResultAwaiting;
using Talvotor.Core.Services.Achievements;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace Talvotor.Core.ViewModels.Achievements
{
    public class AchievementsViewModel : BaseViewModel
    {
        /// <summary>
        /// Resolves the service from the MvvmCross IoC container on every access, so the view model
        /// holds no reference to it.
        /// </summary>
        private static IAchievementsVmService AchievementsVmService { get { return Mvx.IoCProvider.Resolve<IAchievementsVmService>(); } }
        MvxObservableCollection<List<AchievementItemBaseVM>> _achievementSections;

        public MvxObservableCollection<List<AchievementItemBaseVM>> AchievementSections
        {
            get { return _achievementSections; }
            set { SetProperty(ref _achievementSections, value); }
        }
        public AchievementsViewModel()
        {
            Title = AchievementsResources.Title;
            // Created up front so AchievementSections is never null before loading;
            // LoadAchievements later refills this same instance with ReplaceWith instead of
            // assigning a new one.
            _achievementSections = new MvxObservableCollection<List<AchievementItemBaseVM>>();
        }
        protected override async Task BackgroundInitialize()
        {
            await LoadAchievements();
        }
        private async Task LoadAchievements()
        {
            IsLoading = true;

            // Both requests start before either is awaited, so they run at the same time; after
            // WhenAll, reading Result does not block. If either task fails, the exception comes
            // out of the await and no sections are built.
            Task<List<AchievementItemUserData>> achievementsUserDataTask = AchievementsVmService.GetAchievementsUserData();
            Task<List<AchievementItemInfo>> achievementsInfoTask = AchievementsVmService.GetAchievementsInfo();

            await Task.WhenAll(new List<Task>() { achievementsUserDataTask, achievementsInfoTask });

            List<AchievementItemUserData> achievementsUserData = achievementsUserDataTask.Result;
            List<AchievementItemInfo> achievementsInfoList = achievementsInfoTask.Result;


            // When no achievement is active, every progress value is set to 0 before the view
            // models are built, so each Status falls to NotStarted.
            if (!achievementsUserData.Any(item => item.IsActive))
            {
                achievementsUserData.ForEach(achievement => achievement.Progress = 0);
            }



            List<AchievementItemUserDataItemVM> achievementsEarned = new List<AchievementItemUserDataItemVM>();
            List<AchievementItemUserDataItemVM> achievementsInProgress = new List<AchievementItemUserDataItemVM>();
            List<AchievementItemUserDataItemVM> achievementsNotStarted = new List<AchievementItemUserDataItemVM>();

            achievementsUserData.ForEach(achievementUserData =>
            {
                // Entries with no matching info, or whose StartDate has not yet passed, go into no
                // section, yet they still count in AchievementsTotalNumber below.
                AchievementItemInfo achievementInfo = achievementsInfoList.FirstOrDefault(acInfo => acInfo.Id == achievementUserData.Id);
                if (achievementInfo != null
                    && achievementInfo.StartDate < DateTime.Now)
                {
                    AchievementItemUserDataItemVM achievementVM = new AchievementItemUserDataItemVM(achievementUserData);
                    achievementVM.Award = achievementInfo.Award;

                    // Status comes from Progress in the item constructor. Exactly 1 is earned
                    // (Collected when AwardTransactionId is set, otherwise NotCollected), any
                    // value above 0 is in progress, and anything else is not started. For example,
                    // 0.4 gives InProgress and 0 gives NotStarted.
                    switch (achievementVM.Status)
                    {
                        case AchievementItemStatus.Collected:
                        case AchievementItemStatus.NotCollected:
                            achievementsEarned.Add(achievementVM);
                            break;
                        case AchievementItemStatus.InProgress:
                            achievementsInProgress.Add(achievementVM);
                            break;
                        case AchievementItemStatus.NotStarted:
                            achievementsNotStarted.Add(achievementVM);
                            break;
                    }

                }
            });

            var sectionsData = new MvxObservableCollection<List<AchievementItemBaseVM>>();

            var achievementsHeaderSection = new List<AchievementItemBaseVM>();

            // Unclaimed earned items come first, so rewards still to collect head the header list.
            achievementsEarned = OrderAchievements(achievementsEarned);

            // AchievementsTotalNumber is the count of all user-data entries, including those
            // filtered out above, so it can be larger than the sum of the three groups.
            var achievementsHeader = new AchievementItemHeaderItemVM()
            {
                AchievementsEarned = new MvxObservableCollection<AchievementItemUserDataItemVM>(achievementsEarned),
                AchievementsTotalNumber = achievementsUserData.Count,
            };
            // Each callback captures this header and assigns a freshly ordered copy of its earned
            // collection through the setter, which raises a property change. Only earned items get
            // a callback, and the claim command calls it with a null check.
            achievementsHeader.AchievementsEarned.ForEach(item =>
            {
                item.RewardClaimedCallback = () =>
                {
                    achievementsHeader.AchievementsEarned = new MvxObservableCollection<AchievementItemUserDataItemVM>(OrderAchievements(achievementsHeader.AchievementsEarned));
                };
            });

            achievementsHeaderSection.Add(achievementsHeader);
            sectionsData.Add(achievementsHeaderSection);

            // A group with no items gets no section at all, not even its title row.
            if (!achievementsInProgress.IsNullOrEmpty())
            {
                var achievementsInProgressSection = new List<AchievementItemBaseVM>();
                // Every section starts with a title item followed by its achievement items, so one
                // list mixes AchievementItemBaseVM subtypes.
                achievementsInProgressSection.Add(new AchievementItemTitleItemVM
                {
                    Title = AchievementsResources.AchievementsInProgress,
                    Description = AchievementsResources.KeepWorking,
                });
                achievementsInProgressSection.AddRange(achievementsInProgress);
                sectionsData.Add(achievementsInProgressSection);
            }

            if (!achievementsNotStarted.IsNullOrEmpty())
            {
                var achievementsNotStartedSection = new List<AchievementItemBaseVM>();
                achievementsNotStartedSection.Add(new AchievementItemTitleItemVM
                {
                    Title = AchievementsResources.AchievementsHidden,
                });
                achievementsNotStartedSection.AddRange(achievementsNotStarted);
                sectionsData.Add(achievementsNotStartedSection);
            }

            // Replaces the contents of the existing collection in one step rather than swapping
            // the property value.
            AchievementSections.ReplaceWith(sectionsData);

            IsLoading = false;
        }
        /// <summary>
        /// Returns a new list. OrderBy on a bool puts false before true and keeps ties in their
        /// original order. For example, [claimed A, unclaimed B, claimed C] becomes [B, A, C].
        /// </summary>
        private static List<AchievementItemUserDataItemVM> OrderAchievements(IEnumerable<AchievementItemUserDataItemVM> list)
        {
            return list.OrderBy(item => item.AwardTransactionId != null).ToList();
        }
    }
}
