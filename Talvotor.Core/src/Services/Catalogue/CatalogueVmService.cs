/*
 * Loads catalogue data through the catalogue and customer services and turns it into view-model
 * items and collections for the UI. Each public method awaits the service and maps the result
 * through one of the virtual SetupItem factories. Product prices are then overwritten with
 * customer-specific prices, and the replaced price is kept as OldPrice. Every method catches all
 * exceptions and hands connection failures and other failures to separate base-class handlers.
 * Nothing is rethrown, so each method returns a fallback value instead: an empty collection, an
 * empty object, an empty string or null, depending on the method.
 */
using Talvotor.API.Exceptions;
using Talvotor.API.Models.Catalogue;
using Talvotor.API.Services.Catalogue;
using Talvotor.API.Services.Customer;
using Talvotor.Core.Extensions;
using Talvotor.Core.Localization.Catalogue;
using Talvotor.Core.ViewModels.Base.Services;
using Talvotor.Core.ViewModels.Catalogue.Items;
using Talvotor.Core.ViewModels.Offers.OfferProducts.Items;
using MvvmCross;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Talvotor.Core.Services.Catalogue
{
	public class CatalogueVmService : BaseVMService, ICatalogueVmService
	{
		#region -- Protected Properties --

		/// <summary>
		/// Resolved from the IoC container on every access rather than cached, and the same holds
		/// for CustomerService.
		/// </summary>
		protected ICatalogueService CatalogueService => Mvx.IoCProvider.Resolve<ICatalogueService>();

		protected ICustomerService CustomerService => Mvx.IoCProvider.Resolve<ICustomerService>();
		#endregion

		#region -- Protected methods -

		/// <summary>
		/// Virtual factories are the single point where catalogue, product and search models become
		/// item view-models, so a subclass can change item construction for every loader at once.
		/// </summary>
		protected virtual CatalogueItemVM SetupItem(Category category, string rootCatalogue)
		{
			return new CatalogueItemVM(category){RootCatalogueName = rootCatalogue};
		}

		protected virtual OfferProductItemVm SetupItem(Product product)
		{
			return new OfferProductItemVm(product);
		}

		protected virtual CatalogueSearchItemVM SetupItem(SearchResult searchResult)
		{
			return new CatalogueSearchItemVM(searchResult);
		}
		#endregion

		#region -- Public methods -
		public async Task<MvxObservableCollection<CatalogueItemVM>> LoadItemsFor(string categoryId = null, string rootCatalogue = null)
		{
			var dataSource = new MvxObservableCollection<CatalogueItemVM>();

			try
			{
				var categories = await CatalogueService.LoadCategories(categoryId);

				dataSource.AddRange(categories.Select(c => SetupItem(c, rootCatalogue)));
			}
			catch (ConnectionException ex)
			{
				OnConnectionException(ex);
			}
			catch (Exception e)
			{
				OnException(e);
			}

			// A failed load leaves the list empty, so this branch also adds the "all products"
			// entry after an error. With a categoryId and three subcategories, the result has four
			// items with "all products" first. With exactly one subcategory, or at the root where
			// categoryId is null, no entry is added.
			if (categoryId != null && dataSource.Count != 1)
			{
				dataSource.Insert(0, new CatalogueItemVM()
				{
					Name = CatalogueResources.AllProducts,
					CategoryId = categoryId,
					IsFolder = false,
					RootCatalogueName = rootCatalogue
				});
			}

			return dataSource;
		}

		public async Task<MvxObservableCollection<OfferProductItemVm>> LoadProductsInCategory(string categoryId, int offset = 0, int count = 10,
			string searchText = null, List<AppliedFilter> filters = null)
		{
			try
			{
				var products = await CatalogueService.LoadProductsInCategory(categoryId, offset, count, searchText, filters);
				// Customer prices are requested for the whole page in one call and matched to
				// products by Id below.
				var productsPrices = await CustomerService.GetCustomerPrices(AppSettings.CustomerId, products, "www.galvalix.kz");

				foreach (var prod in products)
				{
					// Takes the first price whose Id matches. If nothing matches, or GetNewPrice
					// yields null, the product keeps its catalogue price.
					var newPricePointage = productsPrices.FirstOrDefault(price => price.Id == prod.Id)?.GetNewPrice();

					if (newPricePointage != null)
					{
						var newPrice = (decimal)newPricePointage;

						if (prod.Price != newPrice)
						{
							// An existing OldPrice is preserved, so the first displayed price
							// survives repeated repricing. For example, Price 100 with no OldPrice
							// and a new price of 80 becomes OldPrice 100 and Price 80.
							prod.OldPrice = prod.OldPrice != null ? prod.OldPrice : prod.Price;

							prod.Price = newPrice;
						}
					}
				}

				return new MvxObservableCollection<OfferProductItemVm>(products.Select(SetupItem));
			}
			catch (ConnectionException ex)
			{
				OnConnectionException(ex);
			}
			catch (Exception e)
			{
				OnException(e);
			}

			// Unlike LoadItemsFor, a failure here yields null rather than an empty collection, so
			// callers must check for null.
			return null;
		}

		public async Task<Product> LoadProductShortInfo(string groupId, string productId)
		{
			// Starts as an empty Product, which is returned if the first load fails. If only the
			// price lookup fails, the loaded product is returned with its catalogue price.
			var response = new Product();

			try
			{
				response = await CatalogueService.LoadProductShortInfo(groupId, productId);

				var prices = await CustomerService.GetCustomerPrices(AppSettings.CustomerId, new List<Product> { response }, "www.galvalix.kz");

				if (!prices.IsNullOrEmpty())
				{
					var newPrice = prices.First().GetNewPrice();

					if(response.Price != newPrice)
					{
						response.OldPrice = response.OldPrice ?? response.Price;
						response.Price = newPrice;
					}
				}

				return response;
			}
			catch (ConnectionException ex)
			{
				OnConnectionException(ex);
			}
			catch (Exception e)
			{
				OnException(e);
			}

			return response;
		}
		public async Task<List<ProductCategoriesResult>> LoadProductCategoriesForIds(List<string> productIds)
		{
			var categories = new List<ProductCategoriesResult>();

			try
			{
				categories = await CatalogueService.LoadProductCategoriesForIds(productIds);

				categories.ForEach(c => c.Categories.Reverse());

				return categories;
			}
			catch (ConnectionException ex)
			{
				OnConnectionException(ex);
			}
			catch (Exception e)
			{
				OnException(e);
			}

			return categories;
		}
		public async Task<string> LoadDetailsProductCardItems(string groupId, string productId)
		{
			try
			{
				var details = await CatalogueService.LoadProductDetails(groupId, productId);

				// Picks the first stock-balance or expected-date parameter. If that parameter is
				// not an AppliedProductParameter, the cast throws and the general catch makes the
				// method return an empty string.
				var status = (AppliedProductParameter)details.Parameters.FirstOrDefault(p => p.WidgetType == ProductWidgetType.Balance || p.WidgetType == ProductWidgetType.ExpectedDate);

				var response = status?.Content ?? string.Empty;

				return response;
			}
			catch (ConnectionException ex)
			{
				OnConnectionException(ex);
			}
			catch (Exception e)
			{
				OnException(e);
			}

			return string.Empty;
		}

		public async Task<MvxObservableCollection<CatalogueSearchItemVM>> SearchCatalogue(string searchText)
		{
			var dataSource = new MvxObservableCollection<CatalogueSearchItemVM>();

			try
			{
				var response = await CatalogueService.LoadAutocompletes(searchText);

				// The empty collection created above is replaced only on success, so errors
				// produce an empty list rather than null.
				dataSource = new MvxObservableCollection<CatalogueSearchItemVM>(response.Select(SetupItem));
			}
			catch (ConnectionException ex)
			{
				OnConnectionException(ex);
			}
			catch (Exception e)
			{
				OnException(e);
			}

			return dataSource;
		}

		public async Task<List<Filter>> LoadFiltersFor(string categoryId)
		{
			// Stays null on any failure, so callers cannot tell a failed request from a null
			// service result.
			List<Filter> dataSource = null;

			try
			{
				dataSource = await CatalogueService.LoadFilters(categoryId);
			}
			catch (ConnectionException ex)
			{
				OnConnectionException(ex);
			}
			catch (Exception e)
			{
				OnException(e);
			}

			return dataSource;
		}
		#endregion
	}
}
