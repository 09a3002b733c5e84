// Stand-in for the loyalty cabinet: codes, tokens, profile, options, history, coupons, lotteries and the wheel of fortune.
using System.Globalization;
using Talvotor.API.Models.Cabinet;
using Talvotor.API.Models.Coupons;
using Talvotor.API.Models.Response;
using Talvotor.API.Models.WheelOfFortune.Award;
using Talvotor.API.Models.WheelOfFortune.Data;
using Talvotor.API.Models.WheelOfFortune.History;
using static Talvotor.Server.ShopServer;

namespace Talvotor.Server;

internal static class CabinetEndpoints
{
    private static readonly string[] OptionKeys =
        { "ls_sms_ballance", "ls_sms_offers", "ls_email_ballance", "ls_email_offers", "ls_push_ballance", "ls_push_offers" };

    private static ShopState S => State;

    public static void Map(IEndpointRouteBuilder r)
    {
        #region account
        r.Map("GET", "/locationslist", _ => Ok(new City { Locations = S.Cities }));
        r.Map("POST", "/regcode/send", c =>
        {
            S.SendCode(c["mobile"]!);
            return Ok(new { });
        });
        r.Map("POST", "/authcode/send", c =>
        {
            if (S.ByPhone(c["mobile"]) == null)
            {
                return Error(404, "Клиент с таким номером не найден");
            }
            S.SendCode(c["mobile"]!);
            return Ok(new { });
        });
        r.Map("POST", "/register", Register);
        r.Map("POST", "/authcode/acquiretoken", c =>
        {
            var customer = S.ByPhone(c["mobile"]);
            if (customer == null)
            {
                return Error(404, "Клиент с таким номером не найден");
            }
            if (!S.CheckCode(c["mobile"], c["code"]))
            {
                return Error(400, "Неверный код подтверждения");
            }
            return Ok(NewToken(customer));
        });
        r.Map("GET", "/info", c => Signed(c, customer => Ok(Info(customer))));
        r.Map("POST", "/edit", c => Signed(c, customer => Edit(c, customer)));
        r.Map("GET", "/options", c => Signed(c, customer => Ok(Options(customer))));
        r.Map("POST", "/options", c => Signed(c, customer =>
        {
            foreach (var key in OptionKeys.Where(k => c[k] != null))
            {
                customer.Options[key] = c[key] == "true";
            }
            return Ok(new { });
        }));
        r.Map("POST", "/poscode/get", c => Signed(c, customer =>
            Ok(new PoscodeResponse { Code = customer.CardOrdinal.ToString("D2") + S.Random.Next(100000, 1000000) })));
        r.Map("POST", "/firebase", c => Signed(c, _ => Ok(new { })));
        #endregion

        #region history
        r.Map("GET", "/gethistory", c => Signed(c, customer =>
        {
            var lottery = string.Equals(c["lottery"], "true", StringComparison.OrdinalIgnoreCase);
            var page = customer.Transactions.Where(t => lottery || !t.IsLottery).OrderByDescending(t => t.Occurrence)
                .Skip(int.Parse(c["shift"] ?? "0")).Take(int.Parse(c["count"] ?? "5"));
            return Ok(new TransactionsResponse { Transactions = page.Cast<Transaction>().ToList() });
        }));
        r.Map("GET", "/gethistorydetails", c => Signed(c, customer =>
            customer.Transactions.FirstOrDefault(t => t.TransactionId.ToString() == c["transactionId"]) is { } transaction
                ? Ok(new TransactionDetailsResponse { Details = transaction.Details })
                : Error(404, "Покупка не найдена")));
        r.Map("GET", "/lottery/details", c => Signed(c, customer =>
            customer.WheelHistory.FirstOrDefault(t => t.TransactionId.ToString() == c["transactionId"]) is { } item
                ? Ok(item)
                : Error(404, "Розыгрыш не найден")));
        #endregion

        #region coupons
        r.Map("GET", "/coupons", c => Signed(c, customer =>
            Ok(new CouponsResponse { Coupons = CouponsOf(customer).Where(IsActive).Select(ToCoupon).ToList() })));
        r.Map("GET", "/coupons/archive", c => Signed(c, customer =>
            Ok(new CouponsResponse { Coupons = CouponsOf(customer).Where(k => !IsActive(k)).Select(ToCoupon).ToList() })));
        r.Map("GET", "/coupon", c =>
            S.Coupons.FirstOrDefault(k => k.Key == c["key"]) is { } coupon ? Ok(coupon) : Error(404, "Купон не найден"));
        r.Map("POST", "/lp/preview", c => Signed(c, customer => Ok(new CouponsGiftResponse
        {
            RequestableLps = S.Lotteries
                .Where(l => l.IsGift && l.ShopKey == c["shopKey"] && !customer.Lotteries.ContainsKey(l.Id) && S.Coupons.Any(k => k.Id == l.Id && k.CustomerId == 0))
                .Select(l => new CouponGift { Id = l.Id, Description = l.Description, FullDescription = l.FullDescription })
                .ToList()
        })));
        r.Map("POST", "/lp/RequestLottery", c => Signed(c, customer => RequestLottery(c, customer)));
        #endregion

        #region wheel of fortune
        r.Map("GET", "/lottery/wheel", c => Signed(c, customer => Ok(new WheelModel
        {
            IsAllowed = DateTime.Now >= customer.NextSpin,
            NextAllowedRequestTime = customer.NextSpin,
            WheelSectors = S.WheelSectors.Cast<WheelSector>().ToList()
        })));
        r.Map("POST", "/lottery/spin", c => Signed(c, Spin));
        r.Map("GET", "/lottery/history", c => Signed(c, customer => Ok(new WheelHistoryItemsList
        {
            HistoryItems = customer.WheelHistory.OrderByDescending(h => h.Date).Cast<WheelHistoryItem>().ToList()
        })));
        r.Map("POST", "/lottery/repost", c => Signed(c, customer =>
        {
            if (customer.LastRepost?.Date == DateTime.Today)
            {
                return Error(400, "Награда за репост сегодня уже получена");
            }
            // The award for a repost is the app's RepostBonuses, once a day.
            customer.LastRepost = DateTime.Now;
            customer.Balance += 100;
            return Ok(new { message = "The request completed successfully", description = "Начислено 100 бонусов за репост", award = true });
        }));
        #endregion
    }

    /// <summary>
    /// Runs the handler for the customer whose token the request carries; a request with no token may not be made,
    /// an unknown token asks for a new login.
    /// </summary>
    internal static IResult Signed(Call c, Func<ShopCustomer, IResult> handler) =>
        string.IsNullOrEmpty(c["customerToken"]) ? Error(403, "Войдите, чтобы продолжить")
        : S.ByToken(c["customerToken"]) is { } customer ? handler(customer) : SessionExpired();

    private static IResult SessionExpired() => Error(422, "Сессия устарела, войдите снова");

    private static RegisterAuth NewToken(ShopCustomer customer)
    {
        var token = Guid.NewGuid().ToString("N");
        customer.Tokens.Add(token);
        return new RegisterAuth { CustomerId = customer.Id, CustomerToken = token };
    }

    private static IResult Register(Call c)
    {
        if (S.ByPhone(c["mobile"]) != null)
        {
            return Error(409, "Этот номер уже зарегистрирован");
        }
        if (!S.CheckCode(c["mobile"], c["code"]))
        {
            return Error(400, "Неверный код подтверждения");
        }
        var customer = new ShopCustomer
        {
            Id = S.NextId().ToString(),
            Mobile = ShopState.Digits(c["mobile"]),
            CardOrdinal = S.Customers.Count + 1,
            NextSpin = DateTime.Now
        };
        SetProfile(c, customer);
        S.Customers.Add(customer);
        return Ok(NewToken(customer));
    }

    private static IResult Edit(Call c, ShopCustomer customer)
    {
        if (c["mobile"] == null || c["code"] == null)
        {
            SetProfile(c, customer);
            return Ok(Info(customer));
        }
        // A phone change, confirmed by the code sent to the new phone, saves the profile and answers with new auth data;
        // a rejected one changes nothing.
        if (S.ByPhone(c["mobile"]) is { } other && other != customer)
        {
            return Error(409, "Этот номер уже зарегистрирован");
        }
        if (!S.CheckCode(c["mobile"], c["code"]))
        {
            return Error(400, "Неверный код подтверждения");
        }
        SetProfile(c, customer);
        customer.Mobile = ShopState.Digits(c["mobile"]);
        return Ok(NewToken(customer));
    }

    private static void SetProfile(Call c, ShopCustomer customer)
    {
        customer.Name = c["name"];
        customer.Surname = c["surname"];
        customer.Email = c["email"];
        customer.City = c["city"];
        customer.Gender = c["gender"];
        customer.Birthdate = DateTime.TryParse(c["birthdate"], CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : null;
    }

    private static bool Option(ShopCustomer customer, string key) => customer.Options.GetValueOrDefault(key, true);

    internal static CustomerInfo Info(ShopCustomer customer) => new()
    {
        CustomerId = customer.Id,
        Name = customer.Name,
        Surname = customer.Surname,
        Email = customer.Email,
        Mobile = customer.Mobile,
        Birthdate = customer.Birthdate,
        Gender = customer.Gender,
        City = customer.City,
        CardOrdinal = customer.CardOrdinal,
        LsSmsBallance = Option(customer, "ls_sms_ballance"),
        LsSmsOffers = Option(customer, "ls_sms_offers"),
        LsEmailBallance = Option(customer, "ls_email_ballance"),
        LsEmailOffers = Option(customer, "ls_email_offers"),
        LsPushBallance = Option(customer, "ls_push_ballance"),
        LsPushOffers = Option(customer, "ls_push_offers"),
        Bonuses = customer.Balance.ToString(),
        WheelNextAllowedRequestTime = customer.NextSpin,
        WheelIsAllowed = DateTime.Now >= customer.NextSpin
    };

    private static Options Options(ShopCustomer customer) => new()
    {
        CustomerId = long.Parse(customer.Id),
        Name = customer.Name,
        Surname = customer.Surname,
        Email = customer.Email,
        Mobile = customer.Mobile,
        Birthdate = customer.Birthdate ?? default(DateTimeOffset),
        Gender = customer.Gender,
        City = customer.City,
        CardOrdinal = customer.CardOrdinal,
        LsSmsBallance = Option(customer, "ls_sms_ballance"),
        LsSmsOffers = Option(customer, "ls_sms_offers"),
        LsEmailBallance = Option(customer, "ls_email_ballance"),
        LsEmailOffers = Option(customer, "ls_email_offers"),
        LsPushBallance = Option(customer, "ls_push_ballance"),
        LsPushOffers = Option(customer, "ls_push_offers"),
        Balance = customer.Balance
    };

    #region coupons
    internal static IEnumerable<ShopCoupon> CouponsOf(ShopCustomer customer) => S.Coupons.Where(k => k.CustomerId.ToString() == customer.Id);

    internal static bool IsActive(ShopCoupon coupon) => coupon.IsActive && !coupon.IsUsed && coupon.Ends >= DateTime.Now;

    /// <summary>
    /// The list shape of a coupon; its image path is on this host, which the client puts in front of it.
    /// </summary>
    internal static Coupon ToCoupon(ShopCoupon coupon) => new()
    {
        Key = coupon.Key,
        CouponType = coupon.CouponType,
        Description = coupon.Description,
        FullDescription = coupon.FullDescription,
        Ends = coupon.Ends,
        ShopBrands = coupon.ShopBrands,
        IsUsed = coupon.IsUsed,
        ImagePath = coupon.ImagePath,
        IsLottery = coupon.IsLottery
    };

    /// <summary>
    /// A shop lottery (by shopKey) may be played once a day, a gift (by lpId) once; a win hands over a coupon
    /// of the lottery, or its bonuses when none is left.
    /// </summary>
    private static IResult RequestLottery(Call c, ShopCustomer customer)
    {
        var lottery = c["lpId"] is { } lpId
            ? S.Lotteries.FirstOrDefault(l => l.IsGift && l.Id.ToString() == lpId)
            : S.Lotteries.FirstOrDefault(l => !l.IsGift && l.ShopKey == c["shopKey"]);
        if (lottery == null)
        {
            return Error(404, "Розыгрыш не найден");
        }
        var response = new CouponRequestResponse { Coupons = new List<CouponRequestCouponData>() };
        if (customer.Lotteries.TryGetValue(lottery.Id, out var played) && (lottery.IsGift || played.Date == DateTime.Today))
        {
            response.Balance = customer.Balance;
            return Ok(response);
        }
        customer.Lotteries[lottery.Id] = DateTime.Now;
        if (S.Coupons.FirstOrDefault(k => k.Id == lottery.Id && k.CustomerId == 0) is { } coupon)
        {
            coupon.CustomerId = long.Parse(customer.Id);
            response.Win = true;
            response.Coupons.Add(new CouponRequestCouponData { Key = coupon.Key, Message = $"Купон «{coupon.Description}» добавлен в ваши купоны" });
        }
        else if (lottery.Bonuses > 0)
        {
            customer.Balance += lottery.Bonuses;
            response.Win = true;
            response.Charge = lottery.Bonuses;
        }
        response.Balance = customer.Balance;
        return Ok(response);
    }
    #endregion

    /// <summary>
    /// Picks a sector by weight, gives its bonuses or a new coupon, records the spin and allows the next one
    /// in a day.
    /// </summary>
    private static IResult Spin(ShopCustomer customer)
    {
        if (DateTime.Now < customer.NextSpin)
        {
            return Error(400, $"Следующая попытка будет доступна {customer.NextSpin:dd.MM.yyyy HH:mm}");
        }
        var roll = S.Random.Next(S.WheelSectors.Sum(w => w.Weight));
        var sector = S.WheelSectors.First(w => (roll -= w.Weight) < 0);
        var id = S.NextId();
        var coupons = new List<WheelOfFortuneCoupon>();
        if (sector.DiscountPercent > 0)
        {
            var coupon = new ShopCoupon
            {
                Key = "WHEEL-" + id,
                IsActive = true,
                IsLottery = true,
                CustomerId = long.Parse(customer.Id),
                Ends = DateTime.Today.AddDays(30),
                CouponType = "Промо",
                Id = sector.Id,
                Description = sector.Description,
                FullDescription = sector.FullDescription,
                ShopBrands = "Меломан",
                DiscountPercent = sector.DiscountPercent
            };
            S.Coupons.Add(coupon);
            coupons.Add(new WheelOfFortuneCoupon { Key = coupon.Key, Message = $"Купон «{coupon.Description}» добавлен в ваши купоны" });
        }
        customer.Balance += sector.Bonus;
        customer.NextSpin = DateTime.Now.AddDays(1);
        customer.WheelHistory.Add(new WheelOfFortuneTransactionDetails
        {
            TransactionId = id,
            AwardType = sector.AwardType,
            Date = DateTime.Now,
            Description = sector.Description,
            FullDescription = sector.FullDescription,
            ExtraDescription = sector.ExtraDescription,
            // The app reads a promocode's coupon key here, and the bonuses won for any other award.
            ResultValue = sector.AwardType == WheelOfFortuneAward.Promocode ? coupons.FirstOrDefault()?.Key : sector.Bonus.ToString(),
            IsWin = sector.AwardType != WheelOfFortuneAward.Nothing
        });
        customer.Transactions.Add(new ShopTransaction
        {
            TransactionId = id,
            Occurrence = DateTime.Now,
            ShopKey = "System",
            ShopName = "Колесо фортуны",
            BonusCharge = sector.Bonus,
            IsLottery = true,
            Description = sector.Description,
            FullDescription = sector.FullDescription
        });
        return Ok(new WheelAwardsList
        {
            Awards = new List<WheelAwardModel>
            {
                new()
                {
                    Id = sector.Id,
                    Description = sector.Description,
                    FullDescription = sector.FullDescription,
                    ExtraDescription = sector.ExtraDescription,
                    AwardType = sector.AwardType,
                    Coupons = coupons,
                    Bonuses = sector.Bonus.ToString()
                }
            }
        });
    }
}
