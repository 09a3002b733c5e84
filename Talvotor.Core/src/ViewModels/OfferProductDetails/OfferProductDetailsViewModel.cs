/*
 * Shows a single product's detail screen. A Prepare overload seeds _product either from a deep
 * link id, flagged to need short info, or from a bundle that also supplies image URLs and the
 * ShowModal flag. Initialize first runs the catalogue base initialization and then LoadDetails.
 * LoadDetails uses the offers service for products whose context is Promotion and the catalogue
 * service otherwise, and it re-syncs the favourite state. Analytics for the shown product are sent
 * afterwards. The basket command adds the product once and opens the basket on any later
 * execution, and the image command keeps exactly one image selected.
 */
using Talvotor.API;
using Talvotor.API.Model.Analytics;
using Talvotor.API.Models.Catalogue;
using Talvotor.Core.Attributes;
using Talvotor.Core.Extensions;
using Talvotor.Core.Messages.Basket;
using Talvotor.Core.Model.Analytics;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Services;
using Talvotor.Core.Services.Basket;
using Talvotor.Core.Services.Catalogue;
using Talvotor.Core.Services.Favourites;
using Talvotor.Core.Services.Offers;
using Talvotor.Core.ViewModels.Basket;
using Talvotor.Core.ViewModels.Catalogue;
using Talvotor.Core.ViewModels.Offers;
using Talvotor.Core.ViewModels.Offers.OfferProducts.Items;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.OfferProductDetails;

[Deeplink("product")]
public class OfferProductDetailsViewModel :
	CatalogueSearchViewModel,
	IMvxViewModel<OfferProductBundle>,
	IMvxViewModel<OfferProductSearchBundle>,
	IMvxViewModel<DeeplinkBundle>
{
	private readonly IOffersVmService _offersVmService = Mvx.IoCProvider.Resolve<IOffersVmService>();
	private readonly ICatalogueVmService _catalogueVmService = Mvx.IoCProvider.Resolve<ICatalogueVmService>();
	private readonly IBasketVmService _basketVmService = Mvx.IoCProvider.Resolve<IBasketVmService>();
	private readonly IFavouritesVmService _favouritesVmService = Mvx.IoCProvider.Resolve<IFavouritesVmService>();
	private readonly IAnalyticsService _analyticsService = Mvx.IoCProvider.Resolve<IAnalyticsService>();

	private IMvxCommand _basketCommand;

	public IMvxCommand BasketCommand =>
		_basketCommand ??= new MvxAsyncCommand(OnAddToBasketExecute);

	private MvxCommand<ProductImageItemViewModel> _imagePageChangedCommand;

	public IMvxCommand<ProductImageItemViewModel> SelectedImageChangedCommand =>
		_imagePageChangedCommand ??= new MvxCommand<ProductImageItemViewModel>(OnSelectedImageChanged);

	public MvxObservableCollection<ProductImageItemViewModel> ProductImages { get; } = new();

	private OfferProductItemVm _product;

	public OfferProductItemVm Product
	{
		get => _product;
		set => SetProperty(ref _product, value);
	}

	private bool _addedToBasket;

	public bool AddedToBasket
	{
		get => _addedToBasket;
		set => SetProperty(ref _addedToBasket, value);
	}

	public bool ShowModal
	{
		get;
		private set;
	}

	public OfferProductDetailsViewModel()
	{
	}

	public void Prepare(DeeplinkBundle parameter)
	{
		// A missing "id" leaves ProductId null, so LoadCatalogueProduct loads nothing. The
		// Deeplink context type sends LoadDetails down the catalogue branch.
		_product = new OfferProductItemVm
		{
			ProductId = parameter.Data.ContainsKey("id") ? parameter.Data["id"] : null,
			NeedShortInfo = true,
			ItemContext = new ProductItemContext(ProductItemContextType.Deeplink, "Deeplink")
		};
	}

	public void Prepare(OfferProductBundle parameter)
	{
		_product = parameter.Product;
		UpdateProductImages(parameter);

		// ShowModal raises no change notification, so it only reaches views that read it after
		// Prepare.
		ShowModal = parameter.ShowModal;
	}

	public void Prepare(OfferProductSearchBundle parameter)
	{
		_product = parameter.Product;
		UpdateProductImages(parameter);

		ShowModal = parameter.ShowModal;
	}

	private void UpdateProductImages(OfferProductBundle parameter)
	{
		// With no URLs, ProductImages keeps whatever it already holds.
		if (parameter.Product.ImageUrls.IsNullOrEmpty())
		{
			return;
		}

		var images = parameter.Product.ImageUrls
			.Select(image => new ProductImageItemViewModel(image))
			.ToArray();

		// With three URLs, the first item gets Selected = true and the other two keep their
		// default state.
		images.First().Selected = true;

		ProductImages.ReplaceWith(images);
	}

	private void UpdateProductImages(OfferProductItemVm product)
	{
		if (product.ImageUrls.IsNullOrEmpty())
		{
			return;
		}

		var images = product.ImageUrls
			.Select(image => new ProductImageItemViewModel(image))
			.ToArray();

		images.First().Selected = true;

		ProductImages.ReplaceWith(images);
	}

	public override async Task Initialize()
	{
		await base.Initialize();

		await LoadDetails();
		// Runs after LoadDetails so the analytics report the loaded product and its categories.
		SetupAnalytics(_analyticsService.OnShowProductDetail);
	}

	private async Task LoadDetails()
	{
		IsLoading = true;

		try
		{
			if (_product.ItemContext.ContextType == ProductItemContextType.Promotion)
			{
				await LoadOfferProduct();
			}
			else
			{
				await LoadCatalogueProduct();
			}
		}
		catch (Exception exception)
		{
			OnException(exception);
		}
		finally
		{
			// Runs in finally, so favourite flags are applied even when loading failed.
			SyncProductsFavourites();
			IsLoading = false;
		}
	}

	private async Task LoadCatalogueProduct()
	{
		if (!string.IsNullOrEmpty(_product.ProductId))
		{
			if (_product.NeedShortInfo)
			{
				// The short info replaces _product entirely. Categories and ItemContext are
				// captured first and copied back afterwards, because otherwise the new object
				// would lose them.
				Product shortInfo = await _catalogueVmService.LoadProductShortInfo(null, _product.ProductId);
				ProductItemContext productItemContext = _product.ItemContext;
				List<string> categories = _product.Categories;

				_product = new OfferProductItemVm(shortInfo);
				_product.Categories = categories;
				_product.ItemContext = productItemContext;
			}

			// Uses the ProductId of the possibly replaced _product.
			string description = await _catalogueVmService.LoadDetailsProductCardItems(null, _product.ProductId);
			_product.Description = description;

			// _product was assigned through the field, which raises no notification, so Product is
			// announced here before the images are rebuilt from it.
			await RaisePropertyChanged(nameof(Product));

			UpdateProductImages(Product);
		}
	}

	private async Task LoadOfferProduct()
	{
		// Looks the product up by Id and DaysBeforeEnd, not by ProductId as the catalogue path
		// does.
		OfferProductItemVm detailedOffer =
			await _offersVmService.GetOfferProductDetails(_product.Id, _product.DaysBeforeEnd, OnUnbindCTS);

		if (detailedOffer != null)
		{
			InvokeOnMainThread(() =>
			{
				// Carries the seed's categories and context over to the fetched item before the
				// Product setter publishes it.
				detailedOffer.Categories = _product.Categories;
				detailedOffer.ItemContext = _product.ItemContext;
				Product = detailedOffer;
			});
		}
	}

	private async Task OnAddToBasketExecute()
	{
		IsLoading = true;

		// The first successful add sets AddedToBasket; from then on this command navigates to the
		// basket instead.
		if (!AddedToBasket)
		{
			// A false result keeps the add state, so executing the command again retries the add.
			AddedToBasket = await _basketVmService.AddProductToBasket(null, _product.BasketId);
			if (AddedToBasket)
			{
				SetupAnalytics(_analyticsService.OnAddToBasketEvent);

				// Published only after a successful add, with this view model as the sender.
				var message = new ProductQuantityChangedMessage(this);
				Messenger.Publish(message);
			}
		}
		else
		{
			await NavigationService.Navigate<BasketViewModel>();
		}

		IsLoading = false;
	}

	private void OnSelectedImageChanged(ProductImageItemViewModel newProductImage)
	{
		// Clearing every item and then selecting the new one leaves at most one selected image,
		// provided the new image is in the collection.
		foreach (ProductImageItemViewModel selectedImageModel in ProductImages)
		{
			selectedImageModel.Selected = false;
		}

		newProductImage.Selected = true;
	}

	public override void ViewAppearing()
	{
		base.ViewAppearing();

		// Re-reads the local favourites on every appearance, so changes made while this view was
		// hidden are shown.
		SyncProductsFavourites();
	}

	private void SyncProductsFavourites()
	{
		HashSet<string> favouritesProductIds = _favouritesVmService.GetLocalFavouritesItems();
		// Membership is tested by BasketId, and both favourite flags receive the same value.
		Product.IsFavourite = Product.IsFavouriteClick = favouritesProductIds.Contains(Product.BasketId);
	}

	private void SetupAnalytics(Action<AnalyticsProduct> action)
	{
		// Fire-and-forget on the thread pool, so callers do not wait for the category lookup or
		// the analytics call.
		_ = Task.Run(async () =>
		{
			// Missing categories are fetched by BasketId and stored on _product, so later events
			// such as add-to-basket reuse them.
			if (AnalyticsProduct.CategoriesMissing(_product.Categories))
			{
				ProductCategoriesResult res = (await _catalogueVmService
					.LoadProductCategoriesForIds(new List<string> { _product.BasketId })).FirstOrDefault();
				if (res != null)
				{
					_product.Categories = res.Categories;
				}
			}

			action(_product.ToAnalyticsProduct());
		});
	}
}
