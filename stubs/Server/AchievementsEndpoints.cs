// Stand-in for the achievements host and the app settings host.
using Newtonsoft.Json.Linq;
using Talvotor.API.Models.Achievements;
using static Talvotor.Server.ShopServer;

namespace Talvotor.Server;

internal static class AchievementsEndpoints
{
    private static ShopState S => State;

    public static void Map(IEndpointRouteBuilder achievements, IEndpointRouteBuilder appSettings)
    {
        appSettings.Map("GET", "/appsettings", _ => Ok(S.AppSettings));

        achievements.Map("GET", "/achievements", _ => Ok(new AchievementItemsInfoResponse
        {
            Achievements = S.Achievements.Select(a => new AchievementItemInfo { Id = a.Id, StartDate = a.StartDate, Award = a.Award }).ToList()
        }));
        achievements.Map("GET", "/customer/achievements", c =>
            S.ById(c["customer_id"]) is { } customer
                ? Ok(new AchievementItemsUserDataResponse
                {
                    Achievements = S.Achievements.Select(a => new AchievementItemUserData
                    {
                        Id = a.Id,
                        Title = a.Title,
                        Description = a.Description,
                        ImagePath = a.ImagePath,
                        Progress = Progress(customer, a),
                        AwardTransactionId = customer.ClaimedAchievements.GetValueOrDefault(a.Id),
                        IsActive = a.StartDate <= DateTime.Now
                    }).ToList()
                })
                : Error(404, "Клиент не найден"));
        achievements.Map("POST", "/achievement/claimreward", c =>
        {
            var body = JObject.Parse(c.Body);
            var customer = S.ById((string?)body["customer_id"]);
            var achievement = S.Achievements.FirstOrDefault(a => a.Id == (int?)body["achievement_id"]);
            if (customer == null || achievement == null)
            {
                return Error(404, "Достижение не найдено");
            }
            if (Progress(customer, achievement) < 1)
            {
                return Error(400, "Достижение ещё не получено");
            }
            if (customer.ClaimedAchievements.ContainsKey(achievement.Id))
            {
                return Error(409, "Награда уже получена");
            }
            var id = S.NextId();
            customer.ClaimedAchievements[achievement.Id] = id.ToString();
            customer.Balance += achievement.Award.Amount;
            customer.Transactions.Add(new ShopTransaction
            {
                TransactionId = id,
                Occurrence = DateTime.Now,
                ShopKey = "System",
                ShopName = "Достижения",
                BonusCharge = achievement.Award.Amount,
                Description = $"Награда за достижение «{achievement.Title}»"
            });
            return Ok(new AchievementAwardResponse { TransactionId = id.ToString(), Award = achievement.Award });
        });
    }

    /// <summary>
    /// Share of the goal reached, from 0 to 1: purchases made, wheel spins, or a filled profile.
    /// </summary>
    private static double Progress(ShopCustomer customer, ShopAchievement achievement)
    {
        var count = achievement.Counts switch
        {
            "purchases" => customer.Transactions.Count(t => !t.IsLottery && t.Total > 0),
            "spins" => customer.WheelHistory.Count,
            "profile" => string.IsNullOrEmpty(customer.Email) || customer.Birthdate == null || string.IsNullOrEmpty(customer.City) ? 0 : 1,
            _ => 0
        };
        return Math.Min(1.0, count / (double)achievement.Goal);
    }
}
