/*
 * Row view models for the achievement sections: a base with title and description, a
 * per-achievement item, a header that summarises earned items, and a plain title row. The
 * per-achievement item works out its Status from Progress once, at construction. Its command
 * claims the reward through the achievements service; on success it marks the item Collected and
 * calls RewardClaimedCallback so the owner can re-sort. IsLoading turns the command off while a
 * claim is running.
 */
using Talvotor.API.Exceptions;
using Talvotor.API.Models.Achievements;
using Talvotor.Core.ViewModels.Achievements.Items;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.Services.Achievements;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System;


namespace Talvotor.Core.ViewModels.Achievements.Items
{
    public abstract class AchievementItemBaseVM : MvxNotifyPropertyChanged
    {
        public string Title { get; init; }
        public string? Description { get; init; }
    }

    public class AchievementItemUserDataItemVM : AchievementItemBaseVM
    {
        private static IAchievementsVmService AchievementsVmService { get { return Mvx.IoCProvider.Resolve<IAchievementsVmService>(); } }
        public int Id { get; init; }
        public double Progress { get; set; }
        public string ImagePath { get; init; }
        public string AwardTransactionId { get; set; }
        public AchievementAward? Award { get; set; }
        public AchievementItemStatus Status { get; set; }
        public IMvxCommand ClaimRewardCommand { get; set; }
        public Action? RewardClaimedCallback { get; set; }

        public AchievementItemUserDataItemVM(AchievementItemUserData item)
        {
            Id = item.Id;
            Title = item.Title;
            Description = item.Description;
            Progress = item.Progress;
            AwardTransactionId = item.AwardTransactionId;
            ImagePath = item.ImagePath;
            // The constant pattern 1 matches only a progress of exactly 1.0. So 0.999 is
            // InProgress, and a value above 1 also lands in the > 0 arm; zero or negative values
            // are NotStarted.
            Status = Progress switch
            {
                1 => AwardTransactionId != null ? AchievementItemStatus.Collected : AchievementItemStatus.NotCollected,
                > 0 => AchievementItemStatus.InProgress,
                _ => AchievementItemStatus.NotStarted,
            };

            // Setting IsLoading to true raises CanExecuteChanged and makes canExecute return
            // false, so a second tap cannot start another claim while one is pending.
            ClaimRewardCommand = new MvxAsyncCommand(async () =>
            {
                IsLoading = true;

                AchievementAwardResponse rewardResponse = await AchievementsVmService.ClaimReward(Id);

                IsLoading = false;

                // If the response has no TransactionId, Status stays as it was and the callback is
                // not called.
                AwardTransactionId = rewardResponse.TransactionId;

                if (AwardTransactionId != null)
                {
                    Status = AchievementItemStatus.Collected;
                    // Status is a plain auto-property that raises no notification, so the change
                    // is announced here before the owner re-sorts.
                    await RaisePropertyChanged(nameof(Status));
                    RewardClaimedCallback?.Invoke();
                }
            }, canExecute: () => !IsLoading);
        }
        private bool _isLoading;
        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                SetProperty(ref _isLoading, value);
                // Refreshes the command's enabled state on every set. This needs
                // ClaimRewardCommand, which the constructor assigns before IsLoading is first set.
                ClaimRewardCommand.RaiseCanExecuteChanged();
            }
        }

    }
    public class AchievementItemHeaderItemVM : AchievementItemBaseVM
    {
        public int AchievementsTotalNumber { get; init; }
        /// <summary>
        /// Read from the current AchievementsEarned collection; a new collection assigned through
        /// the setter changes it.
        /// </summary>
        public int AchievementsEarnedNumber
        {
            get
            {
                return AchievementsEarned.Count;
            }
        }
        public int AchievementsNotStartedNumber
        {
            get
            {
                // Every entry that is not earned, in-progress ones included: a total of 10 with 3
                // earned gives 7.
                return (AchievementsTotalNumber - AchievementsEarnedNumber);
            }
        }

        private MvxObservableCollection<AchievementItemUserDataItemVM> _achievementsEarned = new();
        public MvxObservableCollection<AchievementItemUserDataItemVM> AchievementsEarned
        {
            get
            {
                return _achievementsEarned;
            }
            set
            {
                SetProperty(ref _achievementsEarned, value);
            }
        }
    }

    public class AchievementItemTitleItemVM : AchievementItemBaseVM
    {
    }
}
