// Stand-in for the loyalty gateway: balance, customer prices, the sale preview with promotions and coupons, orders, profile deletion.
using System.Globalization;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Talvotor.API.Models.Cabinet;
using Talvotor.API.Models.Customer;
using Talvotor.API.Models.Products;
using static Talvotor.Server.ShopServer;
using Coupon = Talvotor.API.Models.Coupons.Coupon;

namespace Talvotor.Server;

internal static class CustomerEndpoints
{
    /// <summary>Bonuses earned: this share of what is paid in money.</summary>
    private const decimal BonusShare = 0.05m;
    /// <summary>At most this share of a sale may be paid with bonuses.</summary>
    private const decimal MaxBonusShare = 0.5m;

    private static ShopState S => State;

    public static void Map(IEndpointRouteBuilder r)
    {
        r.Map("GET", "/customer/balance", c =>
            S.ById(c["customerId"]) is { } customer ? Ok(new CustomerBalance { Balance = customer.Balance.ToString() }) : Error(404, "Клиент не найден"));
        r.Map("POST", "/im/getprices", c =>
        {
            var request = JObject.Parse(c.Body);
            var customer = S.ById((string?)request["CustomerID"]);
            return Ok(new ProductPriceResponse
            {
                Items = (request["Items"] as JArray ?? new JArray()).Select(i => new ProductPrice
                {
                    Id = (string?)i["ax_id"],
                    NewPrice = Price(customer, (string?)i["ax_id"], (decimal?)i["price"] ?? 0, 0).ToString(CultureInfo.InvariantCulture)
                }).ToList()
            });
        });
        r.Map("POST", "/customer/transaction/preview/im", Preview);
        r.Map("POST", "/lsgate/v2/customer/{customerId}/order", MakeOrder);
        r.Map("DELETE", "/customer/info", c =>
        {
            var customer = S.ById((string?)JObject.Parse(c.Body)["customerId"]);
            if (customer == null)
            {
                return Error(404, "Клиент не найден");
            }
            S.Customers.Remove(customer);
            return Ok(new { });
        });
    }

    /// <summary>
    /// The price for a loyalty customer: the product's promotion, then a coupon's percentage, in whole tenge.
    /// Anyone else pays the price as it is.
    /// </summary>
    private static decimal Price(ShopCustomer? customer, string? productId, decimal price, int couponPercent)
    {
        if (customer == null)
        {
            return price;
        }
        var promotion = S.Product(productId)?.DiscountPercent ?? 0;
        return Math.Round(price * (100 - promotion) / 100 * (100 - couponPercent) / 100, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// The customer's active coupons named in the sale, and the largest percentage among them.
    /// </summary>
    private static (List<ShopCoupon> Coupons, int Percent) Applied(ShopCustomer? customer, IEnumerable<string?> keys)
    {
        var applied = customer == null
            ? new List<ShopCoupon>()
            : CabinetEndpoints.CouponsOf(customer).Where(k => CabinetEndpoints.IsActive(k) && keys.Contains(k.Key)).ToList();
        return (applied, applied.Count == 0 ? 0 : applied.Max(k => k.DiscountPercent));
    }

    private static IResult Preview(Call c)
    {
        var sale = XElement.Parse(c.Body);
        var customer = S.ById((string?)sale.Attribute("customerId"));
        var (applied, percent) = Applied(customer, sale.Descendants("Coupon").Select(k => (string?)k.Attribute("Key")));
        var appliedCoupons = applied.Select(CabinetEndpoints.ToCoupon).ToList();
        var items = new List<Item>();
        decimal total = 0;
        foreach (var line in sale.Elements("Item"))
        {
            var id = (string?)line.Attribute("Id");
            var price = decimal.Parse((string?)line.Element("Price") ?? "0", CultureInfo.InvariantCulture);
            var quantity = decimal.Parse(((string?)line.Element("Quantity") ?? "1").Replace(',', '.'), CultureInfo.InvariantCulture);
            var actionPrice = Price(customer, id, price, 0);
            var newPrice = Price(customer, id, price, percent);
            total += newPrice * quantity;
            var lp = new List<LP>();
            if (actionPrice != price && S.Product(id) is { } product)
            {
                lp.Add(new LP { Id = product.ActionId, Description = product.ActionDescription, ResultValue = ((price - actionPrice) * quantity).ToString(CultureInfo.InvariantCulture) });
            }
            if (newPrice != actionPrice)
            {
                lp.Add(new LP
                {
                    Id = "coupon",
                    Description = "Скидка по купону",
                    ResultValue = ((actionPrice - newPrice) * quantity).ToString(CultureInfo.InvariantCulture),
                    UsedCouponsObject = new UsedCouponsObject { Coupons = appliedCoupons }
                });
            }
            items.Add(new Item
            {
                Id = id,
                Price = price.ToString(CultureInfo.InvariantCulture),
                NewPrice = newPrice.ToString(CultureInfo.InvariantCulture),
                Discount = new Discount { LP = lp, Value = (price - newPrice).ToString(CultureInfo.InvariantCulture) }
            });
        }
        var balance = customer?.Balance ?? 0;
        return Ok(new CustomerTransactionPreview
        {
            LS = new LoyaltySystem
            {
                Sale = new Sale
                {
                    TotalCheck = total.ToString(CultureInfo.InvariantCulture),
                    MaxBonusPayment = Math.Min(balance, Math.Floor(total * MaxBonusShare)).ToString(CultureInfo.InvariantCulture),
                    TotalBonus = balance.ToString(),
                    Item = items,
                    CouponsObject = new CouponsObject { Coupons = appliedCoupons }
                },
                AvailableCoupons = new AvailableCoupons
                {
                    Coupons = customer == null
                        ? new List<Coupon>()
                        : CabinetEndpoints.CouponsOf(customer).Where(k => CabinetEndpoints.IsActive(k) && !applied.Contains(k)).Select(CabinetEndpoints.ToCoupon).ToList()
                }
            },
            Customer = new Talvotor.API.Models.Customer.Customer { Ballance = new Balance { Value = balance.ToString() } }
        });
    }

    /// <summary>
    /// Records the purchase once for its order id: prices as in the preview, bonuses paid and earned, coupons used, stock taken.
    /// </summary>
    private static IResult MakeOrder(Call c)
    {
        var customer = S.ById(c["customerId"]);
        if (customer == null)
        {
            return Error(404, "Клиент не найден");
        }
        var order = JObject.Parse(c.Body);
        var saleId = (string?)order["SaleID"];
        if (S.SaleIds.Contains(saleId))
        {
            return Error(400, "Заказ с таким SaleID уже существует");
        }
        var (applied, percent) = Applied(customer, (order["Coupons"] as JArray ?? new JArray()).Select(k => (string?)k));
        var details = (order["Items"] as JArray ?? new JArray()).Select(i => new TransactionDetailsItem
        {
            ItemId = (string?)i["Id"],
            ItemName = (string?)i["ProductName"],
            InitialPrice = decimal.Parse((string?)i["Price"] ?? "0", CultureInfo.InvariantCulture),
            Quantity = int.Parse((string?)i["Quantity"] ?? "1", CultureInfo.InvariantCulture)
        }).ToList();
        if (details.Count == 0)
        {
            return Error(400, "В заказе нет товаров");
        }
        foreach (var item in details)
        {
            item.DiscountedPrice = Price(customer, item.ItemId, item.InitialPrice, percent) * item.Quantity;
            item.InitialPrice *= item.Quantity;
        }
        var total = details.Sum(d => d.DiscountedPrice);
        var bonusPaid = (long?)order["PaymentByBonus"] ?? 0;
        if (bonusPaid > customer.Balance || bonusPaid > Math.Floor(total * MaxBonusShare))
        {
            return Error(400, "Недостаточно бонусов для оплаты");
        }
        var bonusEarned = (int)Math.Floor((total - bonusPaid) * BonusShare);
        customer.Balance += bonusEarned - bonusPaid;
        applied.ForEach(k => k.IsUsed = true);
        foreach (var item in details)
        {
            if (S.Product(item.ItemId) is { } product)
            {
                product.Stock = Math.Max(0, product.Stock - item.Quantity);
            }
        }
        S.SaleIds.Add(saleId);
        var id = S.NextId();
        var shop = (string?)order["Shop"];
        customer.Transactions.Add(new ShopTransaction
        {
            TransactionId = id,
            Occurrence = DateTime.Now,
            ShopKey = shop,
            ShopName = "Интернет-магазин",
            ShopAddress = shop,
            BonusCharge = bonusEarned,
            BonusWithdrawal = (int)bonusPaid,
            Total = details.Sum(d => d.InitialPrice),
            DiscountedTotal = total - bonusPaid,
            Details = details
        });
        return Ok(new CustomerOrder { OrderId = "IM" + id });
    }
}
