/*
 * Represents one product in an offer list, with commands to add it to the basket and to toggle it
 * as a favourite. Services are fetched from the IoC container on each access and are not stored.
 * The favourite toggle flips the displayed IsFavouriteClick at once, then brings the server in
 * line with an add or delete request under a new cancellation source; the confirmed IsFavourite is
 * updated when that request succeeds. Basket and favourite actions also report analytics on a
 * background task, filling in missing categories first. Price and OldPrice feed the derived
 * Discount.
 */
using System.Threading;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Talvotor.Core.Extensions;
using Talvotor.Core.Localization.Catalogue;
using Talvotor.Core.Messages.Basket;
using Talvotor.Core.Messages.Offers;
using Talvotor.Core.Model.Analytics;
using Talvotor.Core.Services;
using Talvotor.Core.Services.Basket;
using Talvotor.Core.Services.Catalogue;
using Talvotor.Core.Services.Favourites;
using Talvotor.API.Model.Analytics;
using Talvotor.API.Models.Catalogue;

namespace Talvotor.Core.ViewModels.Offers.OfferProducts.Items
{
    public class OfferProductItemVm : MvxNotifyPropertyChanged
    {
        private IMvxCommand _addToBasketCommand;
        private IMvxCommand _switchFavouritesCommand;
        private decimal _price;
        private decimal? _oldPrice;
        private bool _isFavouriteClick;

        /// <summary>
        /// Each of these properties asks the container again on every read; nothing is cached.
        /// </summary>
        private IMvxMessenger _messanger => Mvx.IoCProvider.Resolve<IMvxMessenger>();
        private IAnalyticsService _analyticsService => Mvx.IoCProvider.Resolve<IAnalyticsService>();
        private IBasketVmService basketVmService => Mvx.IoCProvider.Resolve<IBasketVmService>();
        private IFavouritesVmService _favouritesVmService => Mvx.IoCProvider.Resolve<IFavouritesVmService>();
        private ICatalogueVmService _catalogueVmService => Mvx.IoCProvider.Resolve<ICatalogueVmService>();

        /// <summary>
        /// Commands are created on first access and are disabled while IsLoading is set, and the
        /// add command does not run again while a previous run is still going.
        /// </summary>
        public IMvxCommand AddToBasketCommand => _addToBasketCommand ?? (_addToBasketCommand = new MvxAsyncCommand(OnAddToBasketExecute, CanExecute, false));
        public IMvxCommand SwitchFavouritesCommand => _switchFavouritesCommand ?? (_switchFavouritesCommand = new MvxCommand(OnSwitchFavourites, CanExecute));

        public int Id { get; set; }

        public string Sku { get; set; }
        public string Title { get; set; }

        public decimal Price
        {
            get => _price;
            set
            {
                _price = value;
                CountDiscount();
            }
        }

        public decimal? OldPrice
        {
            get => _oldPrice;
            set
            {
                _oldPrice = value;
                CountDiscount();
            }
        }

        private void CountDiscount()
        {
            // Discount is written only when the old price is higher, and otherwise keeps its
            // earlier value. For example, price 66.5 and old price 100 give 100 − 66.5 = 33.5,
            // which rounds away from zero to 34.
            if (_oldPrice.HasValue && _oldPrice.Value > _price)
            {
                Discount = (int)Math.Round(100 - (_price / _oldPrice.Value * 100), MidpointRounding.AwayFromZero);
            }
        }

        public string DaysBeforeEnd { get; set; }

        /// <summary>
        /// Для обратной совестимости, Теперь используется ImageUrl
        /// </summary>
        [Obsolete("Для обратной совестимости, Теперь используется ImageUrl")]
        public string ImageUrl => ImageUrls?.FirstOrDefault()?.LargeUrl;

        public IReadOnlyList<Image> ImageUrls { get; set; }
        public string Description { get; set; }

        public string ProductId { get; set; }

        public bool NeedShortInfo { get; set; }

        public int Discount { get; set; }

        public bool IsLoading { get; set; }

        /// <summary>
        /// ProductId is preferred, and Sku is the fallback when the item has no product id.
        /// </summary>
        public string BasketId => string.IsNullOrEmpty(ProductId) ? Sku : ProductId;

        public bool IsPreOrder { get; set; }

        public bool IsPrePayment { get; set; }

        public ProductItemContext ItemContext { get; set; }

        public bool IsFavourite { get; set; }

        /// <summary>
        /// The favourite state shown to the user; IsFavourite holds the state the server has
        /// confirmed.
        /// </summary>
        public bool IsFavouriteClick
        {
            get => _isFavouriteClick;
            set => SetProperty(ref _isFavouriteClick, value);
        }

        /// <summary>
        /// Replaced before each add or delete request, so cancelling it abandons the request
        /// started by the previous tap.
        /// </summary>
        protected CancellationTokenSource SwitchFavouritesCTS = new CancellationTokenSource();

        /// <summary>
        /// Starts with three empty entries; SetupAnalytics replaces the list when the categories
        /// are reported missing.
        /// </summary>
        public List<string> Categories { get; set; } = new List<string>() { string.Empty, string.Empty, string.Empty };

        public OfferProductItemVm()
        {
        }

        internal OfferProductItemVm(Product product)
        {
            // Price is assigned before OldPrice, so Discount is computed once both values are
            // known.
            ProductId = product.Id;
            Title = product.Name;
            Price = product.Price;
            OldPrice = product.OldPrice;
            ImageUrls = product.ImageUrls;
            IsPreOrder = product.IsPreOrder;
        }

        private async Task OnAddToBasketExecute()
        {
            IsLoading = true;
            // IsLoading raises no notification, so the command's availability is refreshed by hand
            // before and after the request.
            AddToBasketCommand.RaiseCanExecuteChanged();
            // The message and the analytics event follow only a successful add.
            if (await basketVmService.AddProductToBasket(quantity: null, BasketId))
            {
                _messanger.Publish(new ProductQuantityChangedMessage(this));
                SetupAnalytics(_analyticsService.OnAddToBasketEvent);
            }
            IsLoading = false;
            AddToBasketCommand.RaiseCanExecuteChanged();
        }

        private void OnSwitchFavourites()
        {
            // Blocks both commands for about 200 ms to absorb rapid repeated taps.
            IsLoading = true;
            Task.Run(async () =>
            {
                await Task.Delay(200);
                IsLoading = false;
            });

            IsFavouriteClick = !IsFavouriteClick;
            RaisePropertyChanged(() => IsFavouriteClick);

            // Any request still pending from an earlier tap is cancelled before deciding what to
            // send.
            SwitchFavouritesCTS?.Cancel();

            if (IsFavouriteClick)
                SetupAnalytics(_analyticsService.OnAddToFavouritesEvent);
            else
                SetupAnalytics(_analyticsService.OnDeleteFromFavouritesEvent);

            // A request goes out only when the displayed state differs from the confirmed one, so
            // two quick taps leave them equal and send nothing further.
            if (IsFavouriteClick && !IsFavourite)
            {
                SwitchFavouritesCTS?.Dispose();
                SwitchFavouritesCTS = new CancellationTokenSource();
                Task.Run(async () =>
                {
                    if (await _favouritesVmService.PutToFavourites(AppSettings.CustomerId, this.BasketId, SwitchFavouritesCTS))
                        IsFavourite = true;
                });
            }

            if (!IsFavouriteClick && IsFavourite)
            {
                // The removal message is published before the server call, so lists can drop the
                // item at once.
                Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new OfferProductItemRemovedMessage(this, BasketId));

                SwitchFavouritesCTS?.Dispose();
                SwitchFavouritesCTS = new CancellationTokenSource();
                Task.Run(async () =>
                {
                    if (await _favouritesVmService.DeleteFromFavourites(AppSettings.CustomerId, BasketId, SwitchFavouritesCTS))
                        IsFavourite = false;
                });
            }
        }

        private bool CanExecute()
        {
            return !this.IsLoading;
        }

        private void SetupAnalytics(Action<AnalyticsProduct> action)
        {
            Task.Run(async () =>
            {
                // Categories for BasketId are fetched only when reported missing; a null result
                // keeps the current list, and the analytics action still runs.
                if (AnalyticsProduct.CategoriesMissing(Categories))
                {
                    var categories = (await _catalogueVmService.LoadProductCategoriesForIds(new List<string> { BasketId }))
                        .FirstOrDefault();

                    if (categories is not null)
                    {
                        Categories = categories.Categories;
                    }
                }

                action(this.ToAnalyticsProduct());
            });
        }
    }
}
