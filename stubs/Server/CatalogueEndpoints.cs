// Stand-in for the catalogue host: categories, products with search and filters, details, and the basket kept per device token.
using Newtonsoft.Json.Linq;
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Catalogue;
using static Talvotor.Server.ShopServer;

namespace Talvotor.Server;

internal static class CatalogueEndpoints
{
    private const string PriceFilter = "price";

    private static ShopState S => State;

    public static void Map(IEndpointRouteBuilder r)
    {
        #region catalogue
        r.Map("POST", "/categories", c =>
        {
            var parent = (string?)JObject.Parse(c.Body)["Id"];
            return Ok(S.Categories.Where(k => k.ParentId == (string.IsNullOrEmpty(parent) ? null : parent)).ToList());
        });
        r.Map("GET", "/category/{id}", c =>
            S.Categories.FirstOrDefault(k => k.Id == c["id"]) is { } category ? Ok(category) : Error(404, "Категория не найдена"));
        r.Map("POST", "/products", c =>
        {
            var request = c.Json<ProductsRequest>();
            var found = InCategory(request.CategoryId)
                .Where(p => string.IsNullOrWhiteSpace(request.SearchText) || p.Name.Contains(request.SearchText.Trim(), StringComparison.OrdinalIgnoreCase))
                .Where(p => request.Filters == null || request.Filters.All(f => Matches(p, f)));
            return Ok(found.Skip(request.Offset).Take(request.Count).Select(ToProduct).ToList());
        });
        r.Map("GET", "/product", c =>
            S.Product(c["productId"]) is { } product ? Ok(Details(product)) : Error(404, "Товар не найден"));
        r.Map("GET", "/product/shortInfo", c =>
            S.Product(c["productId"]) is { } product ? Ok(ToProduct(product)) : Error(404, "Товар не найден"));
        r.Map("POST", "/categories_by_productids", c => Ok(c.Json<List<string>>()
            .Where(id => S.Product(id) != null)
            .Select(id => new ProductCategoriesResult { ProductId = id, Categories = Path(S.Product(id)!.CategoryId).AsEnumerable().Reverse().ToList() })
            .ToList()));
        r.Map("POST", "/search/v2/autocomplete", c =>
        {
            var text = ((string?)JObject.Parse(c.Body)["SearchText"] ?? string.Empty).Trim();
            if (text.Length == 0)
            {
                return Ok(new List<SearchResult>());
            }
            var categories = S.Categories.Where(k => k.Name.Contains(text, StringComparison.OrdinalIgnoreCase))
                .Select(k => new SearchResult { IsCategory = true, ContainerType = k.ContainerType, Hint = k.Name, Result = k.Id, Categories = Path(k.Id) });
            var products = S.Products.Where(p => p.Name.Contains(text, StringComparison.OrdinalIgnoreCase))
                .Select(p => new SearchResult { ContainerType = CategoryContainerType.Products, Hint = p.Name, Result = p.Id, Categories = Path(p.CategoryId) });
            return Ok(categories.Concat(products).ToList());
        });
        r.Map("GET", "/filters", c => Ok(Filters(InCategory(c["categoryId"]).ToList())));
        #endregion

        #region basket
        r.Map("GET", "/basket/version", c => WithBasket(c, basket => Ok(new BasketModel { VersionId = basket.Version.ToString() })));
        r.Map("GET", "/basket", c => WithBasket(c, basket =>
        {
            return Ok(new BasketModel
            {
                VersionId = basket.Version.ToString(),
                Items = basket.Quantities.Select(q => ToBasketItem(S.Product(q.Key)!, q.Value)).ToList()
            });
        }));
        r.Map("POST", "/basket/items", c => WithBasket(c, basket =>
        {
            var productId = (string?)JObject.Parse(c.Body)["ProductId"];
            if (S.Product(productId) == null)
            {
                return Error(404, "Товар не найден");
            }
            basket.Quantities[productId!] = basket.Quantities.GetValueOrDefault(productId!) + 1;
            basket.Version++;
            return Ok(new { });
        }));
        r.Map("GET", "/basket/items/{id}", c => WithBasket(c, basket =>
            Ok(new ProductQuantity { Quantity = basket.Quantities.GetValueOrDefault(c["id"]!) })));
        r.Map("POST", "/basket/items/{id}", c => WithBasket(c, basket =>
        {
            var product = S.Product(c["id"]);
            if (product == null)
            {
                return Error(404, "Товар не найден");
            }
            var quantity = (float?)JObject.Parse(c.Body)["Quantity"] ?? 0;
            var result = new ProductQuantity { Quantity = quantity };
            if (quantity > product.Stock && product.Stock > 0)
            {
                result.Quantity = product.Stock;
                result.Error = $"Доступно только {product.Stock} шт.";
            }
            if (result.Quantity > 0)
            {
                basket.Quantities[product.Id] = result.Quantity;
            }
            else
            {
                basket.Quantities.Remove(product.Id);
            }
            basket.Version++;
            return Ok(result);
        }));
        r.Map("DELETE", "/basket/items/{id}", c => WithBasket(c, basket =>
        {
            if (!basket.Quantities.Remove(c["id"]!))
            {
                return Error(404, "Товара нет в корзине");
            }
            basket.Version++;
            return Ok(new { });
        }));
        r.Map("DELETE", "/basket", c => WithBasket(c, basket =>
        {
            basket.Quantities.Clear();
            basket.Version++;
            return Ok(new { });
        }));
        r.Map("GET", "/basket/validity", c => WithBasket(c, basket =>
        {
            var missing = basket.Quantities.Select(q => S.Product(q.Key)!).FirstOrDefault(p => basket.Quantities[p.Id] > p.Stock);
            var message = basket.Quantities.Count == 0 ? "Корзина пуста"
                : c["versionId"] != basket.Version.ToString() ? "Корзина изменилась, проверьте её ещё раз"
                : missing != null ? $"Товара «{missing.Name}» нет в нужном количестве"
                : null;
            return Ok(new BasketValidity { IsValid = message == null, NotValidMessage = message });
        }));
        r.Map("GET", "/basket/amount", c => WithBasket(c, basket =>
            Ok(new BasketAmount { Amount = basket.Quantities.Sum(q => S.Product(q.Key)!.Price * (decimal)q.Value) })));
        r.Map("GET", "/basket/quantity", c => WithBasket(c, basket =>
            Ok(new ProductQuantity { Quantity = basket.Quantities.Values.Sum() })));
        #endregion
    }

    /// <summary>
    /// Runs the handler on the basket of the DeviceToken header, made empty on first use.
    /// </summary>
    private static IResult WithBasket(Call c, Func<Basket, IResult> handler)
    {
        var token = c.Header("DeviceToken");
        if (string.IsNullOrEmpty(token))
        {
            return Error(400, "Не указан DeviceToken");
        }
        if (!S.Baskets.TryGetValue(token, out var basket))
        {
            S.Baskets[token] = basket = new Basket();
        }
        return handler(basket);
    }

    /// <summary>
    /// Products of a category and of the categories under it; every product for none.
    /// </summary>
    private static IEnumerable<ShopProduct> InCategory(string? categoryId) =>
        string.IsNullOrEmpty(categoryId) ? S.Products : S.Products.Where(p => Path(p.CategoryId, id: true).Contains(categoryId));

    /// <summary>
    /// Names (or ids) of the categories from the root down to this one.
    /// </summary>
    private static List<string> Path(string? categoryId, bool id = false)
    {
        var path = new List<string>();
        for (var category = S.Categories.FirstOrDefault(k => k.Id == categoryId); category != null; category = S.Categories.FirstOrDefault(k => k.Id == category.ParentId))
        {
            path.Insert(0, id ? category.Id : category.Name);
        }
        return path;
    }

    private static bool Matches(ShopProduct product, AppliedFilter filter)
    {
        if (filter.Id == PriceFilter)
        {
            return (!decimal.TryParse(filter.MinValue, out var min) || product.Price >= min)
                && (!decimal.TryParse(filter.MaxValue, out var max) || product.Price <= max);
        }
        return filter.Values == null || filter.Values.Count == 0
            || filter.Values.Any(v => product.Params.GetValueOrDefault(filter.Id) == v.Id);
    }

    /// <summary>
    /// The filters that apply to these products: the price range they span, and the values they have.
    /// </summary>
    private static List<Filter> Filters(List<ShopProduct> products) => S.Filters
        .Select(f => new Filter
        {
            Id = f.Id,
            Name = f.Name,
            DataType = f.DataType,
            WidgetType = f.WidgetType,
            MinValue = f.Id == PriceFilter && products.Count > 0 ? products.Min(p => p.Price).ToString("0") : f.MinValue,
            MaxValue = f.Id == PriceFilter && products.Count > 0 ? products.Max(p => p.Price).ToString("0") : f.MaxValue,
            Values = f.Values?.Where(v => products.Any(p => p.Params.GetValueOrDefault(f.Id) == v.Id)).ToList()
        })
        .Where(f => f.Id == PriceFilter ? products.Count > 0 : f.Values?.Count > 0)
        .ToList();

    internal static Product ToProduct(ShopProduct product) => Fill(new Product(), product);

    private static T Fill<T>(T target, ShopProduct product) where T : Product
    {
        target.Id = product.Id;
        target.Name = product.Name;
        target.Price = product.Price;
        target.OldPrice = product.OldPrice;
        target.ImageUrls = new List<Image> { new() { SmallUrl = product.Image, LargeUrl = product.Image } };
        target.IsPreOrder = product.Stock == 0 && product.ExpectedDate != null;
        target.FullKim = product.Kim;
        return target;
    }

    /// <summary>
    /// The product's stock, the one parameter the app reads: units left, or when more are expected.
    /// </summary>
    private static ProductDetails Details(ShopProduct product) => new()
    {
        Parameters = new List<ProductParameter>
        {
            product.Stock > 0
                ? new ProductParameter { WidgetType = ProductWidgetType.Balance, Content = $"В наличии: {product.Stock} шт." }
                : new ProductParameter { WidgetType = ProductWidgetType.ExpectedDate, Content = $"Ожидается {product.ExpectedDate ?? "под заказ"}" }
        }
    };

    /// <summary>
    /// A basket item's parameter as the loyalty requests read it: its first value.
    /// </summary>
    private static List<ProductParameter> Parameter(string? value) =>
        new() { new() { Values = new List<ProductParameterValue> { new() { Value = value } } } };

    private static BasketItem ToBasketItem(ShopProduct product, float quantity)
    {
        var item = Fill(new BasketItem(), product);
        item.Parameters = new Dictionary<string, List<ProductParameter>>
        {
            ["brand"] = Parameter(product.Params.GetValueOrDefault("brand")),
            ["full_kim"] = Parameter(product.Kim)
        };
        item.Quantity = quantity;
        item.OrderPrice = product.Price;
        item.OrderOldPrice = product.OldPrice;
        item.Categories = Path(product.CategoryId);
        return item;
    }
}
