/*
 * Describes one offer filter: its title, the untyped values to choose from, the current selection
 * and a reset.
 */
using System.Collections;
using System.Collections.Generic;

namespace Talvotor.Core.ViewModels.Offers.OffersFilters.Items
{
    public interface IOffersFilterItemVm
    {
        public string Title { get; }

        public IList Values { get; }

        public IList SelectedValues { get; set; }

        public void ResetValues();
    }
}
