/*
 * A filter row for offer categories. SelectedValues holds the chosen OfferCategoryItemVm entries,
 * and each change refreshes DisplayValue, which shows either the localized all caption or a
 * comma-separated list of names.
 */
using System.Collections;
using Talvotor.Core.Localization.Offers;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Offers.OffersFilters.Items
{
    public class OffersCategoriesFilterItemVm : MvxViewModel, IOffersFilterItemVm
    {
        private IList _selectedValues;

        public IList Values { get; set; }

        /// <inheritdoc/>
        public string DisplayValue
        {
            get
            {
                if (SelectedValues == null)
                {
                    return OffersResources.FiltersAll;
                }

                // An empty selection and a full selection both read as all; for example, 2 of 5
                // categories show their two names joined by ", ".
                if (SelectedValues.Count == 0 || SelectedValues.Count == Values.Count)
                {
                    return OffersResources.FiltersAll;
                }

                return string.Join(", ", SelectedValues?.OfType<OfferCategoryItemVm>().Select(v => $"{v.Name}"));
            }
        }

        public IList SelectedValues
        {
            get => _selectedValues;
            set
            {
                _selectedValues = value;
                RaisePropertyChanged(() => DisplayValue);
            }
        }

        /// <inheritdoc/>
        public string Title { get; } = OffersResources.FiltersCategories;

        public OffersCategoriesFilterItemVm()
        {
            // Values has not been assigned yet at this point, so the selection starts as null,
            // which displays as all.
            SelectedValues = Values;
        }

        /// <inheritdoc/>
        public void ResetValues() {
            SelectedValues = null;
        }
    }
}
