/*
 * Turns product-catalogue API responses into view-model items for the offers screens: offer lists
 * and details, the products in an offer's product set, a single product, and offer categories.
 * Each public method calls the products API and maps the response to view models. On any failure
 * it reports the error through the base class and returns null: a ConnectionException goes to
 * OnConnectionException and every other exception goes to OnException. Product lookups also fetch
 * customer-specific prices and apply them in place before mapping, moving the replaced price into
 * OldPrice. GetOfferDetails fills in the ProductSetId, ProductSetName and DaysBeforeEnd that
 * GetOfferProducts later reads from the offer it receives.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Exceptions;
using Talvotor.API.Models.Catalogue;
using Talvotor.API.Models.Customer;
using Talvotor.API.Models.Posts;
using Talvotor.API.Models.Products;
using Product = Talvotor.API.Models.Products.Product;
using Talvotor.API.Services.Customer;
using Talvotor.API.Services.Products;
using Talvotor.Core.Extensions;
using Talvotor.Core.Helpers;
using Talvotor.Core.Model;
using Talvotor.Core.ViewModels.Base.Services;
using Talvotor.Core.ViewModels.Offers.Items;
using Talvotor.Core.ViewModels.Offers.OfferProducts.Items;
using Talvotor.Core.ViewModels.Offers.OffersFilters.Items;
using MvvmCross;

namespace Talvotor.Core.Services.Offers
{
    public class OffersVmService : BaseVMService, IOffersVmService
    {
        /// <summary>
        /// Both services are resolved from the MvvmCross container when an instance is created, so
        /// their registrations must exist before this class is constructed.
        /// </summary>
        private IProductsService _productsApiService = Mvx.IoCProvider.Resolve<IProductsService>();
        private ICustomerService _customerService = Mvx.IoCProvider.Resolve<ICustomerService>();

        #region Public region

        /// <summary>
        /// Maps the API store id list to one store type: a single id is parsed as the enum value,
        /// the pair "1" and "3" in either order maps to Galvalix, and null or any other combination
        /// gives null. A non-numeric single id throws FormatException from Convert.ToInt32.
        /// </summary>
        private StoreType? SetupStoreType(string[] storeId)
        {
            if (storeId == null)
                return null;

            if (storeId.Length == 1)
                return (StoreType?)Convert.ToInt32(storeId[0]);

            if (storeId.Length == 2)
            {
                if ((storeId[0] == "1" && storeId[1] == "3") || storeId[0] == "3" && storeId[1] == "1")
                    return StoreType.Galvalix;
            }

            return null;
        }

        /// <summary>
        /// Maps one page of posts to offer items. If the request or any item's mapping throws, the
        /// whole page becomes null rather than a partial list.
        /// </summary>
        public async Task<List<OfferItemVm>> GetOfferItems(int page, int pageSize, string[] storeIds, string[] categoriesIds, string[] categoryParentIds, CancellationTokenSource cancellationTokenSource)
        {
            try
            {
                var postsResponse = await _productsApiService.GetPosts(page, pageSize, storeIds, categoriesIds, categoryParentIds, cancellationTokenSource);
                // Description stays null when there is no short content, while Conditions always
                // passes the full content through the tag stripper. StoreType goes through
                // SetupStoreType, so a post listing stores "1" and "3" shows as Galvalix.
                return postsResponse.Items.Select(p => new OfferItemVm
                {
                    Id = p.PostId,
                    Title = p.Title.Trim(),
                    Description = p.ShortContent != null ? StringHelper.StripTagsCharArray(p.ShortContent) : null,
                    Conditions = StringHelper.StripTagsCharArray(p.FullContent),
                    ImageUrl = p.ListThumbnailSrc,
                    Date = p.SpecialBefore,
                    DaysBeforeEnd = p.DaysBeforeEnd,
                    StoreType = SetupStoreType(p.StoreId),
                    StoreIds = p.StoreId,
                }).ToList();
            }
            catch (ConnectionException exe)
            {
                OnConnectionException(exe);
            }
            catch (Exception exe)
            {
                OnException(exe);
            }

            return null;
        }

        public async Task<OfferItemVm> GetOfferDetails(string offerId, CancellationTokenSource cancellationTokenSource)
        {
            try
            {
                var postResponse = await _productsApiService.GetPostDetails(offerId, cancellationTokenSource);

                // A missing post returns null without going through either error handler.
                if (postResponse == null)
                    return null;

                // Unlike the list mapping, StoreType here handles only the single-id case, so a
                // post with two store ids gets a null StoreType. HasProducts is true only when the
                // post has a product set; otherwise the set id and name fall back to empty
                // strings.
                return new OfferItemVm
                {
                    Id = postResponse.PostId,
                    Title = postResponse.Title.Trim(),
                    Description = postResponse.ShortContent != null ? StringHelper.StripTagsCharArray(postResponse.ShortContent) : null,
                    Conditions = StringHelper.StripTagsCharArray(postResponse.FullContent),
                    ImageUrl = postResponse.ListThumbnailSrc,
                    Date = postResponse.SpecialBefore,
                    DaysBeforeEnd = postResponse.DaysBeforeEnd,
                    StoreType = postResponse.StoreId.Length == 1 ? (StoreType?)Convert.ToInt32(postResponse.StoreId[0]) : null,
                    StoreIds = postResponse.StoreId,
                    HasProducts = postResponse.SpecialProductsSet != null,
                    ProductSetId = postResponse.SpecialProductsSet?.SetId ?? string.Empty,
                    ProductSetName = postResponse.SpecialProductsSet?.Name ?? string.Empty
                };
            }
            catch (ConnectionException exe)
            {
                OnConnectionException(exe);
            }
            catch (Exception exe)
            {
                OnException(exe);
            }

            return null;
        }

        /// <summary>
        /// Returns one page of the offer's product set for one store, titled with the offer's
        /// ProductSetName. An empty or missing product page returns null, the same result as a
        /// failure.
        /// </summary>
        public async Task<OfferProductsListVm> GetOfferProducts(OfferItemVm offer, string storeId, int page, int pageSize, CancellationTokenSource cancellationTokenSource)
        {
            try
            {
                var productsResp = await _productsApiService.GetPostProducts(offer.ProductSetId, storeId, page, pageSize, cancellationTokenSource);
                if (productsResp != null && !productsResp.Items.IsNullOrEmpty())
                {
                    // A single prices request covers every product on the page and uses the
                    // current customer id.
                    var pricesResp = await _customerService.GetCustomerPrices(AppSettings.CustomerId, productsResp.Items, "www.shop.example");
                    if (!pricesResp.IsNullOrEmpty())
                    {
                        foreach (var prod in productsResp.Items) {
                            // Prices are matched by comparing the price Id with the product's
                            // AxId. A product with no matching entry, or whose entry gives no new
                            // price, keeps its catalogue price.
                            var newPrice = pricesResp.FirstOrDefault(price => price.Id == prod.AxId)?.GetNewPrice();
                            if (newPrice != null)
                            {
                                if (prod.Price != newPrice)
                                {
                                    // An existing OldPrice is kept; otherwise the current price is
                                    // saved first. For example, Price 100 with OldPrice null and a
                                    // new price of 80 gives OldPrice 100 and Price 80, while an
                                    // OldPrice of 120 stays 120.
                                    prod.OldPrice = (prod.OldPrice != null) ? prod.OldPrice : prod.Price;
                                    prod.Price = newPrice.Value;
                                }
                            }
                        }
                    }

                    // Products are mapped after the price loop so the view models carry the
                    // updated prices, and every item shares the offer's DaysBeforeEnd.
                    return new OfferProductsListVm()
                    {
                        Title = offer.ProductSetName,
                        Products = productsResp.Items.Select(p => ProductItemFromProduct(p, offer.DaysBeforeEnd)).ToList()
                    };
                }
            }
            catch (ConnectionException exe)
            {
                OnConnectionException(exe);
            }
            catch (Exception exe)
            {
                OnException(exe);
            }

            return null;
        }

        /// <summary>
        /// Applies the same price update as GetOfferProducts to a single product and passes
        /// daysBeforeEnd through to the item unchanged; a missing product returns null.
        /// </summary>
        public async Task<OfferProductItemVm> GetOfferProductDetails(int productId, string daysBeforeEnd, CancellationTokenSource cancellationTokenSource)
        {
            try
            {
                var productResp = await _productsApiService.GetProductDetails(productId, cancellationTokenSource);
                if (productResp != null)
                {
                    var pricesResp = await _customerService.GetCustomerPrices(AppSettings.CustomerId, new List<Product>() { productResp }, "www.shop.example");
                    if (!pricesResp.IsNullOrEmpty())
                    {
                        // The request contains only this product, so the first price entry is used
                        // without checking its id.
                        var newPrice = pricesResp.First().GetNewPrice();
                        if (productResp.Price != newPrice)
                        {
                            productResp.OldPrice = productResp.OldPrice ?? productResp.Price;
                            productResp.Price = newPrice;
                        }
                    }

                    return ProductItemFromProduct(productResp, daysBeforeEnd);
                }
            }
            catch (ConnectionException exe)
            {
                OnConnectionException(exe);
            }
            catch (Exception exe)
            {
                OnException(exe);
            }

            return null;
        }

        /// <summary>
        /// Builds the item from the product's own fields first and then from its custom attributes.
        /// A null CustomAttributes collection skips both attribute lookups.
        /// </summary>
        private OfferProductItemVm ProductItemFromProduct(Product product, string daysBeforeEnd)
        {
            var productItem = new OfferProductItemVm
            {
                Id = product.Id,
                Sku = product.Sku,
                Title = product.Name,
                Price = product.Price,
                DaysBeforeEnd = daysBeforeEnd,
                OldPrice = product.OldPrice,
                ImageUrls = GetPhotos(product)
            };
            
            // The old_price attribute is used only when OldPrice is still null after any price
            // update. A new NumberFormatInfo uses "." as its decimal separator regardless of the
            // device culture, so "149.9900" converts to the decimal 149.9900.
            var oldPriceAttr = product.CustomAttributes?.FirstOrDefault(a => a.AttributeCode == "old_price");
            if (oldPriceAttr != null)
                productItem.OldPrice ??= Convert.ToDecimal(oldPriceAttr.Value, new NumberFormatInfo { NumberDecimalDigits = 4 });

            // The cast requires the description attribute value to be a string. Any other type
            // throws InvalidCastException, which the calling method's catch block reports before
            // returning null.
            var descriptionAttr = product.CustomAttributes?.FirstOrDefault(a => a.AttributeCode == "description");
            if (descriptionAttr != null)
                productItem.Description = StringHelper.StripTagsCharArray((string)descriptionAttr.Value);

            return productItem;
        }

        /// <summary>
        /// Always returns a one-element list whose large and small URLs both come from the
        /// thumbnail attribute. The URL is null when that attribute is missing or its value is not
        /// a string.
        /// </summary>
        private List<Image> GetPhotos(Product product)
        {
            var thumbnailAttr = product.CustomAttributes?.FirstOrDefault(a => a.AttributeCode == "thumbnail")?.Value;
            var imgUrlPath = thumbnailAttr as string;

            var images = new Image()
            {
                LargeUrl = imgUrlPath,
                SmallUrl = imgUrlPath
            };

            return new List<Image>() { images };
        }

        /// <summary>
        /// Keeps only categories whose ParentId is "2" and maps each one to its id and name; a
        /// failed request returns null.
        /// </summary>
        public async Task<List<OfferCategoryItemVm>> GetOfferCategories(CancellationTokenSource cancellationTokenSource)
        {
            try
            {
                var categoriesResp = await _productsApiService.GetCategories(cancellationTokenSource);

                return categoriesResp
                    .Where(c => c.ParentId == "2")
                    .Select(c => new OfferCategoryItemVm
                    {
                        Id = c.CategoryId,
                        Name = c.Name
                    }).ToList();
            }
            catch (ConnectionException exe)
            {
                OnConnectionException(exe);
            }
            catch (Exception exe)
            {
                OnException(exe);
            }

            return null;
        }
        #endregion
    }
}
