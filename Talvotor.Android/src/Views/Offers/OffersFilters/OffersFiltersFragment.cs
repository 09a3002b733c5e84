/*
 * Pushed tab screen for the offers filters view model with its layout.
 */
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.OffersFilters;

namespace Talvotor.Android.Views.Offers.OffersFilters;

public class OffersFiltersFragment() : BaseTabPushFragment<OffersFiltersViewModel>(
    Resource.Layout.fragment_offers_filters);
