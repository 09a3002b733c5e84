/*
 * Pairs an award with a transaction identifier string.
 */
namespace Talvotor.API.Models.Achievements
{
    public class AchievementAwardResponse
    {
        public string TransactionId { get; set; }

        public AchievementAward Award { get; set; }
    }
}
