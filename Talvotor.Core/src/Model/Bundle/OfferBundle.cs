/*
 * Bundle wrapping one offer view model for navigation to an offer screen.
 */
using Talvotor.Core.ViewModels.Offers.Items;

namespace Talvotor.Core.Model.Bundle;

public class OfferBundle : BaseBundle
{
    public OfferBundle(OfferItemVm offer)
    {
        Offer = offer;
    }

    public OfferItemVm Offer { get; set; }
}
