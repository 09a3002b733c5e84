/*
 * Describes one award as a type string, an integer amount and a currency.
 */
namespace Talvotor.API.Models.Achievements
{
    public class AchievementAward
    {
        public string Type { get; set; }
        public int Amount { get; set; }
        public string Currency { get; set; }
    }
}
