// Stand-in for the products host: offers and their products, help pages, notifications, favourites, shops, delivery.
using Newtonsoft.Json.Linq;
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Help;
using Talvotor.API.Models.Posts;
using Talvotor.API.Models.Products;
using Talvotor.API.Models.Response;
using static Talvotor.Server.ShopServer;

namespace Talvotor.Server;

internal static class ProductsEndpoints
{
    private static ShopState S => State;

    public static void Map(IEndpointRouteBuilder r)
    {
        #region offers
        r.Map("GET", "/posts", c =>
        {
            var stores = List(c["store_ids"]);
            var categories = List(c["category_ids"]);
            var parents = List(c["category_parent_ids"]);
            var posts = S.Posts.Where(p => p.Status == PostStatus.Published && (p.SpecialBefore == null || p.SpecialBefore >= DateTime.Today)
                && (stores.Length == 0 || p.StoreId.Intersect(stores).Any())
                && (categories.Length == 0 || p.Categories.Intersect(categories).Any())
                && (parents.Length == 0 || S.PostCategories.Any(k => p.Categories.Contains(k.CategoryId) && parents.Contains(k.ParentId)))).ToList();
            var (page, size) = Page(c);
            return Ok(new PostsResponse { Items = posts.Skip((page - 1) * size).Take(size).Select(WithDaysLeft).ToList() });
        });
        r.Map("GET", "/posts/categories", _ => Ok(S.PostCategories));
        r.Map("GET", "/posts/{id}", c =>
            S.Posts.FirstOrDefault(p => p.PostId == c["id"]) is { } post ? Ok(WithDaysLeft(post)) : Error(404, "Акция не найдена"));
        r.Map("GET", "/products", c =>
        {
            if (!S.ProductSets.TryGetValue(c["set_id"] ?? string.Empty, out var ids))
            {
                return Error(404, "Подборка товаров не найдена");
            }
            var (page, size) = Page(c);
            return Ok(new ProductsResponse { Items = ids.Skip((page - 1) * size).Take(size).Select(id => ToProduct(S.Product(id)!)).ToList() });
        });
        r.Map("GET", "/products/{id}", c =>
            S.Product(c["id"]) is { } product ? Ok(ToProduct(product)) : Error(404, "Товар не найден"));
        #endregion

        #region help
        r.Map("GET", "/cms/faq", _ => Ok(new CmsPage { FaqArray = S.Faq }));
        r.Map("GET", "/cms/terms", _ => Ok(new CmsPage { Content = S.Terms }));
        #endregion

        #region notifications
        r.Map("GET", "/notifications", c =>
        {
            var from = DateTime.TryParse(c["from"], out var date) ? date : DateTime.MinValue;
            return Ok(S.Notifications
                .Where(n => (n.CustomerId == null || n.CustomerId.ToString() == c["customer_id"]) && n.CreatedAt >= from)
                .OrderByDescending(n => n.CreatedAt).ToList());
        });
        r.Map("GET", "/notifications/{id}", c =>
            S.Notifications.FirstOrDefault(n => n.Id.ToString() == c["id"]) is { } notification ? Ok(notification) : Error(404, "Уведомление не найдено"));
        #endregion

        #region favourites
        r.Map("GET", "/wishlist", c => Ok(Favourites(c["customer_id"])));
        r.Map("POST", "/wishlist", c =>
        {
            var body = JObject.Parse(c.Body);
            var productId = (string?)body["product_id"];
            if (S.Product(productId) == null)
            {
                return Error(404, "Товар не найден");
            }
            var favourites = Favourites((string?)body["customer_id"]);
            if (!favourites.Contains(productId!))
            {
                favourites.Add(productId!);
            }
            return Ok(favourites);
        });
        r.Map("DELETE", "/wishlist/{productId}", c =>
        {
            var favourites = Favourites(c["customer_id"]);
            return favourites.Remove(c["productId"]!) ? Ok(favourites) : Error(404, "Товара нет в избранном");
        });
        #endregion

        #region delivery
        r.Map("GET", "/shops/list/region/{regionId}", c =>
        {
            var shops = S.Shops.Where(s => s.region_id.ToString() == c["regionId"]).OrderBy(s => s.sort_order).ToList();
            return Ok(new ShopsListModel { Items = shops, total_count = shops.Count });
        });
        r.Map("GET", "/shipping/get-zone-shipping-price", c =>
        {
            return Ok(int.TryParse(c["address[region_id]"], out var region) && S.DeliveryPrices.TryGetValue(region, out var price)
                    && !string.IsNullOrWhiteSpace(c["address[street]"]) && !string.IsNullOrWhiteSpace(c["search[house]"])
                ? new DeliveryPriceModel { result = true, price = price }
                : new DeliveryPriceModel { result = false });
        });
        #endregion
    }

    private static string[] List(string? text) => (text ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries);

    private static (int Page, int Size) Page(Call c) =>
        (Math.Max(1, int.TryParse(c["page"], out var page) ? page : 1), Math.Max(1, int.TryParse(c["page_size"], out var size) ? size : 10));

    private static Post WithDaysLeft(ShopPost post)
    {
        post.DaysBeforeEnd = post.SpecialBefore == null ? null : Math.Max(0, (post.SpecialBefore.Value.Date - DateTime.Today).Days).ToString();
        return post;
    }

    private static List<string> Favourites(string? customerId)
    {
        var key = customerId ?? string.Empty;
        if (!S.Favourites.TryGetValue(key, out var list))
        {
            S.Favourites[key] = list = new List<string>();
        }
        return list;
    }

    /// <summary>
    /// The offer shape of a product: int id, the catalogue id as sku, the rest as custom attributes (only those it has).
    /// </summary>
    internal static Product ToProduct(ShopProduct product) => new()
    {
        Id = int.Parse(product.Id),
        Name = product.Name,
        Sku = product.Id,
        Price = product.Price,
        OldPrice = product.OldPrice,
        CustomAttributes = new List<ProductAttribute>
        {
            new() { AttributeCode = "thumbnail", Value = product.Image },
            new() { AttributeCode = "description", Value = product.Description },
            new() { AttributeCode = Product.KimParam, Value = product.Kim },
            new() { AttributeCode = Product.BrandParam, Value = product.Params.GetValueOrDefault("brand") }
        }.Where(a => a.Value != null).ToList()
    };
}
