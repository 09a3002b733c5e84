/*
 * Search variant of OfferProductBundle that adds no members, so it differs from its base only by
 * type.
 */
using Talvotor.Core.ViewModels.Offers.OfferProducts.Items;

namespace Talvotor.Core.Model.Bundle;

public class OfferProductSearchBundle : OfferProductBundle
{
    public OfferProductSearchBundle(OfferProductItemVm product)
        : base(product)
    {
    }
}
