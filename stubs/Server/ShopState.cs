// Stand-in for the shop's backends: the data, seeded from shop-data.json, and what the requests add to it.
using Newtonsoft.Json;
using Talvotor.API.Models.Achievements;
using Talvotor.API.Models.AppSettings;
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Cabinet;
using Talvotor.API.Models.Catalogue;
using Talvotor.API.Models.Coupons;
using Talvotor.API.Models.Help;
using Talvotor.API.Models.Notification;
using Talvotor.API.Models.Posts;
using Talvotor.API.Models.WheelOfFortune.Award;
using Talvotor.API.Models.WheelOfFortune.Data;

namespace Talvotor.Server;

public class ShopState
{
    #region seeded
    public List<string> Cities { get; set; } = new();
    public AppSettingsResult AppSettings { get; set; } = new();
    public List<ShopItem> Shops { get; set; } = new();
    /// <summary>Courier delivery price by region id.</summary>
    public Dictionary<int, int> DeliveryPrices { get; set; } = new();
    public List<ShopCategory> Categories { get; set; } = new();
    public List<ShopProduct> Products { get; set; } = new();
    public List<Filter> Filters { get; set; } = new();
    public List<PostCategory> PostCategories { get; set; } = new();
    public List<ShopPost> Posts { get; set; } = new();
    /// <summary>Product ids of each offer's product set.</summary>
    public Dictionary<string, List<string>> ProductSets { get; set; } = new();
    public List<FaqItem> Faq { get; set; } = new();
    public string Terms { get; set; } = string.Empty;
    public List<Lottery> Lotteries { get; set; } = new();
    /// <summary>Every coupon; CustomerId 0 means not handed out yet.</summary>
    public List<ShopCoupon> Coupons { get; set; } = new();
    public List<WheelPrize> WheelSectors { get; set; } = new();
    public List<ShopAchievement> Achievements { get; set; } = new();
    public List<ShopNotification> Notifications { get; set; } = new();
    public List<ShopCustomer> Customers { get; set; } = new();
    #endregion

    #region made by requests
    /// <summary>Last code sent by SMS, by phone digits.</summary>
    public Dictionary<string, string> Codes { get; } = new();
    /// <summary>Product quantities by product id, by device token.</summary>
    public Dictionary<string, Basket> Baskets { get; } = new();
    public List<CrmCustomer> CrmCustomers { get; } = new();
    public List<CrmOrder> CrmOrders { get; } = new();
    /// <summary>Order ids (SaleID) of the purchases the loyalty gateway has recorded.</summary>
    public HashSet<string?> SaleIds { get; } = new();
    /// <summary>Favourite product ids by customer id.</summary>
    public Dictionary<string, List<string>> Favourites { get; } = new();
    public Random Random { get; } = new();
    private long _lastId = 700000;
    #endregion

    public static ShopState Load(string path)
    {
        var state = JsonConvert.DeserializeObject<ShopState>(File.ReadAllText(path), ShopServer.Json)!;
        foreach (var notification in state.Notifications)
        {
            notification.CreatedAt ??= DateTime.Now.AddDays(-notification.DaysAgo);
        }
        foreach (var customer in state.Customers)
        {
            state.CrmCustomers.Add(new CrmCustomer { Id = state.CrmCustomers.Count + 1, ExternalId = customer.Id, Phone = customer.Mobile, Email = customer.Email });
        }
        return state;
    }

    public long NextId() => ++_lastId;

    /// <summary>
    /// Issues a 6-digit code (the code screen takes at least six) for a phone and prints it, as the SMS gateway would send it.
    /// </summary>
    public string SendCode(string phone)
    {
        var code = Random.Next(100000, 1000000).ToString();
        Codes[Digits(phone)] = code;
        Console.WriteLine($"SMS на +{Digits(phone)}: код подтверждения {code}");
        return code;
    }

    /// <summary>
    /// True when code is the last one sent to phone; a code works once.
    /// </summary>
    public bool CheckCode(string? phone, string? code) =>
        Codes.TryGetValue(Digits(phone), out var sent) && sent == code && Codes.Remove(Digits(phone));

    public ShopCustomer? ByPhone(string? phone) => Customers.FirstOrDefault(c => Digits(c.Mobile) == Digits(phone) && Digits(phone) != string.Empty);
    public ShopCustomer? ByToken(string? token) => Customers.FirstOrDefault(c => token != null && c.Tokens.Contains(token));
    public ShopCustomer? ById(string? id) => Customers.FirstOrDefault(c => c.Id == id);
    public ShopProduct? Product(string? id) => Products.FirstOrDefault(p => p.Id == id);

    public static string Digits(string? text) => new((text ?? string.Empty).Where(char.IsDigit).ToArray());
}

#region seeded shapes
public class ShopCategory : Category
{
    public string? ParentId { get; set; }
}

public class ShopProduct
{
    public string Id { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string CategoryId { get; set; } = string.Empty;
    public decimal Price { get; set; }
    public decimal? OldPrice { get; set; }
    public string? Image { get; set; }
    public string? Description { get; set; }
    public string? Kim { get; set; }
    /// <summary>Units in stock; none in stock shows ExpectedDate instead.</summary>
    public int Stock { get; set; }
    public string? ExpectedDate { get; set; }
    /// <summary>A promotion's discount on the price for loyalty customers, with its id and text.</summary>
    public int DiscountPercent { get; set; }
    public string? ActionId { get; set; }
    public string? ActionDescription { get; set; }
    /// <summary>Parameter values by parameter id (the filters' ids): brand, genre, format...</summary>
    public Dictionary<string, string> Params { get; set; } = new();
}

public class ShopPost : Post
{
    public List<string> Categories { get; set; } = new();
}

/// <summary>
/// A shop lottery (requested by shop key) or a gift (requested by its id): each hands out coupons of its LpId.
/// </summary>
public class Lottery : CouponGift
{
    public string ShopKey { get; set; } = string.Empty;
    public bool IsGift { get; set; }
    /// <summary>Bonuses won when no coupon is left.</summary>
    public int Bonuses { get; set; }
}

public class ShopCoupon : CouponDetailed
{
    public int DiscountPercent { get; set; }
}

public class WheelPrize : WheelSector
{
    public int Bonus { get; set; }
    public int DiscountPercent { get; set; }
    /// <summary>Relative chance of the sector.</summary>
    public int Weight { get; set; } = 1;
}

public class ShopAchievement : AchievementItemInfo
{
    public string Title { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string? ImagePath { get; set; }
    /// <summary>What is counted: "purchases", "spins" or "profile"; Goal is the count that completes it.</summary>
    public string Counts { get; set; } = string.Empty;
    public int Goal { get; set; } = 1;
}

public class ShopNotification : PushNotificationModel
{
    /// <summary>CreatedAt is now minus these days.</summary>
    public int DaysAgo { get; set; }
    public bool ShouldSerializeDaysAgo() => false;
}

public class ShopCustomer
{
    public string Id { get; set; } = string.Empty;
    public string Mobile { get; set; } = string.Empty;
    public string? Name { get; set; }
    public string? Surname { get; set; }
    public string? Email { get; set; }
    public string? City { get; set; }
    public DateTime? Birthdate { get; set; }
    public string? Gender { get; set; }
    public long Balance { get; set; }
    public int CardOrdinal { get; set; }
    public HashSet<string> Tokens { get; set; } = new();
    /// <summary>The ls_{sms,email,push}_{ballance,offers} switches.</summary>
    public Dictionary<string, bool> Options { get; set; } = new();
    public List<ShopTransaction> Transactions { get; set; } = new();
    public List<WheelOfFortuneTransactionDetails> WheelHistory { get; set; } = new();
    public DateTime NextSpin { get; set; }
    public DateTime? LastRepost { get; set; }
    /// <summary>Award transaction id by achievement id.</summary>
    public Dictionary<int, string> ClaimedAchievements { get; set; } = new();
    /// <summary>Lotteries played, by lottery id, with the time.</summary>
    public Dictionary<int, DateTime> Lotteries { get; set; } = new();
}

public class ShopTransaction : Transaction
{
    public List<TransactionDetailsItem> Details { get; set; } = new();
    public bool ShouldSerializeDetails() => false;
}
#endregion

#region made by requests
public class Basket
{
    public int Version { get; set; }
    public Dictionary<string, float> Quantities { get; } = new();
}

public class CrmCustomer
{
    public int Id { get; set; }
    public string? ExternalId { get; set; }
    public string? Phone { get; set; }
    public string? Email { get; set; }
}

public class CrmOrder
{
    public int Id { get; set; }
    public string? PartnerOrderId { get; set; }
    public string? ExternalId { get; set; }
}
#endregion
