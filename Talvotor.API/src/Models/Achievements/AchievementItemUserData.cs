namespace Talvotor.API.Models.Achievements
{
    /// <summary>
    /// The customer's state of one achievement. Progress 1 is complete; AwardTransactionId is null
    /// until the reward is claimed.
    /// </summary>
    public class AchievementItemUserData
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ImagePath { get; set; }
        public double Progress { get; set; }
        public string AwardTransactionId { get; set; }
        public bool IsActive { get; set; }
    }
}
