/*
 * Bundle wrapping one offer product view model; ShowModal stays false unless the caller sets it.
 */
using Talvotor.Core.ViewModels.Offers.OfferProducts.Items;

namespace Talvotor.Core.Model.Bundle;

public class OfferProductBundle : BaseBundle
{
    public OfferProductBundle(OfferProductItemVm product)
    {
        Product = product;
    }

    public OfferProductItemVm Product { get; set; }
    public bool ShowModal { get; set; }
}
