/*
 * Modal fragment for offer conditions that only supplies its layout.
 */
using Talvotor.Core.ViewModels.Offers.OfferConditions;

namespace Talvotor.Android.Views.Offers.OfferConditions;

public class OfferConditionsFragment : Base.Fragment.BaseModalFragment<OfferConditionsViewModel> 
{
    public OfferConditionsFragment() : base(Resource.Layout.fragment_offer_conditions) { }
}
