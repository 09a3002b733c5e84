/*
 * A filter row for store types. Values holds every StoreType member, and SelectedValues starts at
 * and resets to that full list, so the default display is the all caption.
 */
using System.Collections;
using Talvotor.Core.Localization.Offers;
using Talvotor.Core.Model;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Offers.OffersFilters.Items
{
    public class OffersShopsFilterItemVm : MvxViewModel, IOffersFilterItemVm
    {
        private IList _selectedValues;

        /// <inheritdoc/>
        public string DisplayValue
        {
            get
            {
                // A null selection shows nothing, a selection with as many items as Values shows
                // all, and any other selection lists the enum names, so an empty selection yields
                // an empty string.
                if (SelectedValues == null)
                {
                    return string.Empty;
                }

                if (SelectedValues?.Count == Values.Count)
                {
                    return OffersResources.FiltersAll;
                }

                return string.Join(", ", SelectedValues?.OfType<StoreType>().Select(v => $"{v.ToString()}"));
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
        public string Title { get; } = OffersResources.FiltersShops;

        public IList Values { get; } = Enum.GetValues<StoreType>().ToList();

        public OffersShopsFilterItemVm() {
            SelectedValues = Values;
        }

        /// <inheritdoc/>
        public void ResetValues() {
            SelectedValues = Values;
        }
    }
}
