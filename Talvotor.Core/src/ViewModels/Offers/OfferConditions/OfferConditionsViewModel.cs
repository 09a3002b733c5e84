/*
 * Shows the conditions of a single offer. The constructor sets the localized title, and the offer
 * comes from the OfferBundle passed during navigation.
 */
using MvvmCross;
using MvvmCross.ViewModels;
using Talvotor.Core.Localization.Offers;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Offers.Items;

namespace Talvotor.Core.ViewModels.Offers.OfferConditions
{
    public class OfferConditionsViewModel : BaseViewModel, IMvxViewModel<OfferBundle>
    {
        private OfferItemVm _offer;

        public OfferItemVm Offer
        {
            get
            {
                return _offer;
            }
            set
            {
                SetProperty(ref _offer, value);
            }
        }

        public OfferConditionsViewModel()
        {
            Title = OffersResources.Conditions;
        }

        #region IMvxViewModel

        /// <summary>
        /// MvvmCross calls Prepare with the navigation parameter before initialization, so Offer is
        /// set before the view binds to it.
        /// </summary>
        public void Prepare(OfferBundle parameter)
        {
            Offer = parameter.Offer;
        }

        #endregion
    }
}
