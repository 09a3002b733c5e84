/*
 * Shows the details of one offer. Either Prepare overload records the offer id, taken from a deep
 * link's "id" entry or from the offer inside an OfferBundle. Initialize then fetches the detailed
 * offer through the offers service and publishes it together with its HasProducts flag. The two
 * commands open the conditions and products screens for whatever offer is currently loaded.
 */
using Talvotor.Core.Attributes;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Services.Offers;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Offers;
using Talvotor.Core.ViewModels.Offers.Items;
using Talvotor.Core.ViewModels.Offers.OfferConditions;
using Talvotor.Core.ViewModels.OfferProducts;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.OfferDetails;

[Deeplink("offer")]
public class OfferDetailsViewModel : BaseViewModel
	, IMvxViewModel<IMvxBundle>
	, IMvxViewModel<DeeplinkBundle>
{
	private readonly IOffersVmService _offersVmService = Mvx.IoCProvider.Resolve<IOffersVmService>();
	
	private string _offerId;

	public IMvxCommand GoToOfferConditionsCommand { get; private set; }

	public IMvxCommand GoToOfferProductsCommand { get; private set; }

	private OfferItemVm _offer;

	public OfferItemVm Offer
	{
		get => _offer;
		private set => SetProperty(ref _offer, value);
	}

	private bool _hasProducts;

	public bool HasProducts
	{
		get => _hasProducts;
		private set => SetProperty(ref _hasProducts, value);
	}

	public OfferDetailsViewModel() => InitializeCommands();

	public void Prepare(DeeplinkBundle parameter)
	{
		// Without an "id" entry, _offerId keeps its current value, and LoadDetails requests
		// details with that.
		if (parameter.Data.ContainsKey("id"))
		{
			_offerId = parameter.Data["id"];
		}
	}

	public void Prepare(IMvxBundle parameter)
	{
		// The pattern matches only an OfferBundle whose Offer is not null; any other bundle leaves
		// the id untouched.
		if (parameter is OfferBundle { Offer: { } offer })
		{
			_offerId = offer.Id;
		}
	}
	
	public override Task Initialize() => LoadDetails();

	private void InitializeCommands()
	{
		GoToOfferConditionsCommand = new MvxCommand(() =>
		{
			// Wraps the current _offer, which stays null until LoadDetails has assigned a result.
			NavigationService.Navigate<OfferConditionsViewModel, OfferBundle>(new OfferBundle(_offer));
		});

		GoToOfferProductsCommand = new MvxCommand(() =>
		{
			NavigationService.Navigate<ProductsOfferViewModel, OfferBundle>(new OfferBundle(_offer));
		});
	}

	private async Task LoadDetails()
	{
		IsLoading = true;

		try
		{
			OfferItemVm detailedOfferItemVm = await _offersVmService.GetOfferDetails(_offerId, OnUnbindCTS);
			// A null result leaves Offer and HasProducts as they were, while IsLoading is still
			// cleared in finally.
			if (detailedOfferItemVm != null)
			{
				InvokeOnMainThread(() =>
				{
					Offer = detailedOfferItemVm;
					HasProducts = detailedOfferItemVm.HasProducts;
				});
			}
		}
		catch (Exception exception)
		{
			// Errors go to the base class handler instead of faulting the Task returned by
			// Initialize.
			OnException(exception);
		}
		finally
		{
			IsLoading = false;
		}
	}
}
